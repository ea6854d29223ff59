namespace zarzadzanieUslugamiBase {
    partial class Harmonogram {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Harmonogram));
            this.groupBoxCzestotliwosc = new System.Windows.Forms.GroupBox();
            this.labelRozpocznijDzien = new DevExpress.XtraEditors.LabelControl();
            this.labelRozpocznij = new DevExpress.XtraEditors.LabelControl();
            this.spinEditKiedyMc = new DevExpress.XtraEditors.SpinEdit();
            this.timeEditRozpocznij = new DevExpress.XtraEditors.TimeEdit();
            this.spinCzestotliwosc = new DevExpress.XtraEditors.SpinEdit();
            this.comboBoxRodzaj = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checknd = new DevExpress.XtraEditors.CheckEdit();
            this.checksb = new DevExpress.XtraEditors.CheckEdit();
            this.checkpt = new DevExpress.XtraEditors.CheckEdit();
            this.checkczw = new DevExpress.XtraEditors.CheckEdit();
            this.checksr = new DevExpress.XtraEditors.CheckEdit();
            this.checkwt = new DevExpress.XtraEditors.CheckEdit();
            this.checkpon = new DevExpress.XtraEditors.CheckEdit();
            this.labelUruchomienie = new DevExpress.XtraEditors.LabelControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.text_nazwa = new DevExpress.XtraEditors.TextEdit();
            this.check_aktywny = new DevExpress.XtraEditors.CheckEdit();
            this.labelNazwa = new DevExpress.XtraEditors.LabelControl();
            this.check_jednorazowo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxJednorazowe = new System.Windows.Forms.GroupBox();
            this.timeEditGodzina = new DevExpress.XtraEditors.TimeEdit();
            this.labelData = new DevExpress.XtraEditors.LabelControl();
            this.dateEditData = new DevExpress.XtraEditors.DateEdit();
            this.groupBoxOkresTrwania = new System.Windows.Forms.GroupBox();
            this.timeEditkoniec = new DevExpress.XtraEditors.TimeEdit();
            this.timeEditpoczatek = new DevExpress.XtraEditors.TimeEdit();
            this.dateEditKoniec = new DevExpress.XtraEditors.DateEdit();
            this.radioButtonNiekoncz = new System.Windows.Forms.RadioButton();
            this.radioButtonKoniec = new System.Windows.Forms.RadioButton();
            this.labelpoczatek = new DevExpress.XtraEditors.LabelControl();
            this.dateEditPoczatek = new DevExpress.XtraEditors.DateEdit();
            this.textOpis = new DevExpress.XtraEditors.MemoEdit();
            this.labelOpis = new DevExpress.XtraEditors.LabelControl();
            this.bOk = new DevExpress.XtraEditors.SimpleButton();
            this.bExt = new DevExpress.XtraEditors.SimpleButton();
            this.labelF10 = new DevExpress.XtraEditors.LabelControl();
            this.labelEsc = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            this.xpCollection1 = new DevExpress.Xpo.XPCollection(this.components);
            this.skinManager1 = new PELSANIA.RALSAVEL.Classes.SkinManager();
            this.checkpowtarzaj = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxCzestotliwosc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKiedyMc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditRozpocznij.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCzestotliwosc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxRodzaj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checknd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checksb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkpt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkczw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checksr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkwt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkpon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_nazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_aktywny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_jednorazowo.Properties)).BeginInit();
            this.groupBoxJednorazowe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditGodzina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditData.Properties.CalendarTimeProperties)).BeginInit();
            this.groupBoxOkresTrwania.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditkoniec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditpoczatek.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKoniec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKoniec.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPoczatek.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPoczatek.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textOpis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkpowtarzaj.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxCzestotliwosc
            // 
            this.groupBoxCzestotliwosc.Controls.Add(this.labelRozpocznijDzien);
            this.groupBoxCzestotliwosc.Controls.Add(this.labelRozpocznij);
            this.groupBoxCzestotliwosc.Controls.Add(this.spinEditKiedyMc);
            this.groupBoxCzestotliwosc.Controls.Add(this.timeEditRozpocznij);
            this.groupBoxCzestotliwosc.Controls.Add(this.spinCzestotliwosc);
            this.groupBoxCzestotliwosc.Controls.Add(this.comboBoxRodzaj);
            this.groupBoxCzestotliwosc.Controls.Add(this.checknd);
            this.groupBoxCzestotliwosc.Controls.Add(this.checksb);
            this.groupBoxCzestotliwosc.Controls.Add(this.checkpt);
            this.groupBoxCzestotliwosc.Controls.Add(this.checkczw);
            this.groupBoxCzestotliwosc.Controls.Add(this.checksr);
            this.groupBoxCzestotliwosc.Controls.Add(this.checkwt);
            this.groupBoxCzestotliwosc.Controls.Add(this.checkpon);
            this.groupBoxCzestotliwosc.Controls.Add(this.labelUruchomienie);
            this.groupBoxCzestotliwosc.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxCzestotliwosc.Location = new System.Drawing.Point(11, 169);
            this.groupBoxCzestotliwosc.Name = "groupBoxCzestotliwosc";
            this.groupBoxCzestotliwosc.Size = new System.Drawing.Size(572, 97);
            this.groupBoxCzestotliwosc.TabIndex = 0;
            this.groupBoxCzestotliwosc.TabStop = false;
            this.groupBoxCzestotliwosc.Text = "Wykonanie okresowe";
            // 
            // labelRozpocznijDzien
            // 
            this.labelRozpocznijDzien.Location = new System.Drawing.Point(408, 22);
            this.labelRozpocznijDzien.Name = "labelDzienRozpoczecia";
            this.labelRozpocznijDzien.Size = new System.Drawing.Size(141, 23);
            this.labelRozpocznijDzien.TabIndex = 0;
            this.labelRozpocznijDzien.Text = " dzień rozpoczęcia";
            // 
            // labelRozpocznij
            // 
            this.labelRozpocznij.Location = new System.Drawing.Point(266, 22);
            this.labelRozpocznij.Name = "labelRozpocznij";
            this.labelRozpocznij.Size = new System.Drawing.Size(85, 23);
            this.labelRozpocznij.TabIndex = 0;
            this.labelRozpocznij.Text = " o godzinie";
            // 
            // spinEditKiedyMc
            // 
            this.spinEditKiedyMc.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditKiedyMc.Location = new System.Drawing.Point(520, 19);
            this.spinEditKiedyMc.Name = "comboBoxKiedyMc";
            this.spinEditKiedyMc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditKiedyMc.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.spinEditKiedyMc.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditKiedyMc.Size = new System.Drawing.Size(35, 30);
            this.spinEditKiedyMc.TabIndex = 11;
            // 
            // timeEditRozpocznij
            // 
            this.timeEditRozpocznij.EditValue = new System.DateTime(2017, 6, 22, 0, 0, 0, 0);
            this.timeEditRozpocznij.Location = new System.Drawing.Point(330, 19);
            this.timeEditRozpocznij.Name = "timeEditRozpocznij";
            this.timeEditRozpocznij.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEditRozpocznij.Size = new System.Drawing.Size(72, 30);
            this.timeEditRozpocznij.TabIndex = 2;
            // 
            // spinCzestotliwosc
            // 
            this.spinCzestotliwosc.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinCzestotliwosc.Location = new System.Drawing.Point(113, 19);
            this.spinCzestotliwosc.Name = "spinCzestotliwosc";
            this.spinCzestotliwosc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinCzestotliwosc.Properties.Mask.EditMask = "d";
            this.spinCzestotliwosc.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spinCzestotliwosc.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinCzestotliwosc.Size = new System.Drawing.Size(52, 30);
            this.spinCzestotliwosc.TabIndex = 10;
            this.spinCzestotliwosc.EditValueChanged += new System.EventHandler(this.spinCzestotliwosc_EditValueChanged);
            // 
            // comboBoxRodzaj
            // 
            this.comboBoxRodzaj.EditValue = "godzinę";
            this.comboBoxRodzaj.Location = new System.Drawing.Point(171, 19);
            this.comboBoxRodzaj.Name = "comboBoxRodzaj";
            this.comboBoxRodzaj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxRodzaj.Properties.DropDownRows = 6;
            this.comboBoxRodzaj.Properties.Items.AddRange(new object[] {
            "sekundę",
            "minutę",
            "godzinę",
            "dzień",
            "tydzień",
            "miesiąc"});
            this.comboBoxRodzaj.Size = new System.Drawing.Size(89, 30);
            this.comboBoxRodzaj.TabIndex = 9;
            this.comboBoxRodzaj.SelectedIndexChanged += new System.EventHandler(this.comboBoxRodzaj_SelectedIndexChanged);
            // 
            // checknd
            // 
            this.checknd.Location = new System.Drawing.Point(218, 69);
            this.checknd.Name = "checknd";
            this.checknd.Properties.Caption = "Niedziela";
            this.checknd.Size = new System.Drawing.Size(75, 27);
            this.checknd.TabIndex = 8;
            // 
            // checksb
            // 
            this.checksb.Location = new System.Drawing.Point(113, 69);
            this.checksb.Name = "checksb";
            this.checksb.Properties.Caption = "Sobota";
            this.checksb.Size = new System.Drawing.Size(75, 27);
            this.checksb.TabIndex = 7;
            // 
            // checkpt
            // 
            this.checkpt.Location = new System.Drawing.Point(461, 45);
            this.checkpt.Name = "checkpt";
            this.checkpt.Properties.Caption = "Piątek";
            this.checkpt.Size = new System.Drawing.Size(75, 27);
            this.checkpt.TabIndex = 6;
            // 
            // checkczw
            // 
            this.checkczw.Location = new System.Drawing.Point(380, 45);
            this.checkczw.Name = "checkczw";
            this.checkczw.Properties.Caption = "Czwartek";
            this.checkczw.Size = new System.Drawing.Size(75, 27);
            this.checkczw.TabIndex = 5;
            // 
            // checksr
            // 
            this.checksr.Location = new System.Drawing.Point(299, 45);
            this.checksr.Name = "checksr";
            this.checksr.Properties.Caption = "Środa";
            this.checksr.Size = new System.Drawing.Size(75, 27);
            this.checksr.TabIndex = 4;
            // 
            // checkwt
            // 
            this.checkwt.Location = new System.Drawing.Point(218, 45);
            this.checkwt.Name = "checkwt";
            this.checkwt.Properties.Caption = "Wtorek";
            this.checkwt.Size = new System.Drawing.Size(75, 27);
            this.checkwt.TabIndex = 3;
            // 
            // checkpon
            // 
            this.checkpon.Location = new System.Drawing.Point(113, 45);
            this.checkpon.Name = "checkpon";
            this.checkpon.Properties.Caption = "Poniedziałek";
            this.checkpon.Size = new System.Drawing.Size(99, 27);
            this.checkpon.TabIndex = 2;
            // 
            // labelUruchomienie
            // 
            this.labelUruchomienie.Location = new System.Drawing.Point(20, 22);
            this.labelUruchomienie.Name = "labelUruchomienie";
            this.labelUruchomienie.Size = new System.Drawing.Size(130, 23);
            this.labelUruchomienie.TabIndex = 1;
            this.labelUruchomienie.Text = "Uruchomienie co";
            // 
            // text_nazwa
            // 
            this.text_nazwa.Location = new System.Drawing.Point(53, 12);
            this.text_nazwa.Name = "text_nazwa";
            this.text_nazwa.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.text_nazwa.Properties.Appearance.Options.UseFont = true;
            this.text_nazwa.Size = new System.Drawing.Size(530, 26);
            this.text_nazwa.TabIndex = 2;
            // 
            // check_aktywny
            // 
            this.check_aktywny.Location = new System.Drawing.Point(11, 38);
            this.check_aktywny.Name = "check_aktywny";
            this.check_aktywny.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.check_aktywny.Properties.Appearance.Options.UseFont = true;
            this.check_aktywny.Properties.Caption = "Aktywny";
            this.check_aktywny.Size = new System.Drawing.Size(74, 25);
            this.check_aktywny.TabIndex = 3;
            // 
            // labelNazwa
            // 
            this.labelNazwa.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNazwa.Appearance.Options.UseFont = true;
            this.labelNazwa.Location = new System.Drawing.Point(11, 15);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Size = new System.Drawing.Size(48, 19);
            this.labelNazwa.TabIndex = 4;
            this.labelNazwa.Text = "Nazwa";
            // 
            // check_jednorazowo
            // 
            this.check_jednorazowo.Location = new System.Drawing.Point(11, 62);
            this.check_jednorazowo.Name = "check_jednorazowo";
            this.check_jednorazowo.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.check_jednorazowo.Properties.Appearance.Options.UseFont = true;
            this.check_jednorazowo.Properties.Caption = "Wykonaj jednorazowo";
            this.check_jednorazowo.Size = new System.Drawing.Size(165, 25);
            this.check_jednorazowo.TabIndex = 5;
            this.check_jednorazowo.CheckedChanged += new System.EventHandler(this.check_jednorazowo_CheckedChanged);
            // 
            // groupBoxJednorazowe
            // 
            this.groupBoxJednorazowe.Controls.Add(this.timeEditGodzina);
            this.groupBoxJednorazowe.Controls.Add(this.labelData);
            this.groupBoxJednorazowe.Controls.Add(this.dateEditData);
            this.groupBoxJednorazowe.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxJednorazowe.Location = new System.Drawing.Point(11, 110);
            this.groupBoxJednorazowe.Name = "groupBoxJednorazowe";
            this.groupBoxJednorazowe.Size = new System.Drawing.Size(572, 53);
            this.groupBoxJednorazowe.TabIndex = 6;
            this.groupBoxJednorazowe.TabStop = false;
            this.groupBoxJednorazowe.Text = " Wykonanie jednorazowe";
            // 
            // timeEditGodzina
            // 
            this.timeEditGodzina.EditValue = new System.DateTime(2017, 6, 22, 0, 0, 0, 0);
            this.timeEditGodzina.Location = new System.Drawing.Point(206, 19);
            this.timeEditGodzina.Name = "timeEditGodzina";
            this.timeEditGodzina.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEditGodzina.Size = new System.Drawing.Size(72, 30);
            this.timeEditGodzina.TabIndex = 4;
            // 
            // labelData
            // 
            this.labelData.Location = new System.Drawing.Point(32, 22);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(111, 23);
            this.labelData.TabIndex = 0;
            this.labelData.Text = "Data i godzina";
            // 
            // dateEditData
            // 
            this.dateEditData.EditValue = System.TimeSpan.Parse("00:00:00");
            this.dateEditData.Location = new System.Drawing.Point(113, 19);
            this.dateEditData.Name = "dateEditData";
            this.dateEditData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditData.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditData.Size = new System.Drawing.Size(87, 30);
            this.dateEditData.TabIndex = 3;
            // 
            // groupBoxOkresTrwania
            // 
            this.groupBoxOkresTrwania.Controls.Add(this.timeEditkoniec);
            this.groupBoxOkresTrwania.Controls.Add(this.timeEditpoczatek);
            this.groupBoxOkresTrwania.Controls.Add(this.dateEditKoniec);
            this.groupBoxOkresTrwania.Controls.Add(this.radioButtonNiekoncz);
            this.groupBoxOkresTrwania.Controls.Add(this.radioButtonKoniec);
            this.groupBoxOkresTrwania.Controls.Add(this.labelpoczatek);
            this.groupBoxOkresTrwania.Controls.Add(this.dateEditPoczatek);
            this.groupBoxOkresTrwania.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxOkresTrwania.Location = new System.Drawing.Point(11, 272);
            this.groupBoxOkresTrwania.Name = "groupBoxOkresTrwania";
            this.groupBoxOkresTrwania.Size = new System.Drawing.Size(572, 73);
            this.groupBoxOkresTrwania.TabIndex = 7;
            this.groupBoxOkresTrwania.TabStop = false;
            this.groupBoxOkresTrwania.Text = "Okres trwania";
            // 
            // timeEditkoniec
            // 
            this.timeEditkoniec.EditValue = new System.DateTime(2017, 7, 21, 0, 0, 0, 0);
            this.timeEditkoniec.Location = new System.Drawing.Point(453, 19);
            this.timeEditkoniec.Name = "timeEditkoniec";
            this.timeEditkoniec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEditkoniec.Size = new System.Drawing.Size(72, 30);
            this.timeEditkoniec.TabIndex = 6;
            // 
            // timeEditpoczatek
            // 
            this.timeEditpoczatek.EditValue = new System.DateTime(2017, 7, 21, 0, 0, 0, 0);
            this.timeEditpoczatek.Location = new System.Drawing.Point(206, 19);
            this.timeEditpoczatek.Name = "timeEditpoczatek";
            this.timeEditpoczatek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEditpoczatek.Size = new System.Drawing.Size(72, 30);
            this.timeEditpoczatek.TabIndex = 5;
            // 
            // dateEditKoniec
            // 
            this.dateEditKoniec.EditValue = new System.DateTime(2025, 11, 27, 0, 0, 0, 0);
            this.dateEditKoniec.Location = new System.Drawing.Point(360, 19);
            this.dateEditKoniec.Name = "dateEditKoniec";
            this.dateEditKoniec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditKoniec.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditKoniec.Size = new System.Drawing.Size(87, 30);
            this.dateEditKoniec.TabIndex = 4;
            // 
            // radioButtonNiekoncz
            // 
            this.radioButtonNiekoncz.AutoSize = true;
            this.radioButtonNiekoncz.Location = new System.Drawing.Point(296, 45);
            this.radioButtonNiekoncz.Name = "radioButtonNiekoncz";
            this.radioButtonNiekoncz.Size = new System.Drawing.Size(242, 23);
            this.radioButtonNiekoncz.TabIndex = 2;
            this.radioButtonNiekoncz.TabStop = true;
            this.radioButtonNiekoncz.Text = "Powtarzaj w nieskończoność";
            this.radioButtonNiekoncz.UseVisualStyleBackColor = true;
            this.radioButtonNiekoncz.CheckedChanged += new System.EventHandler(this.radioButtonNiekoncz_CheckedChanged);
            // 
            // radioButtonKoniec
            // 
            this.radioButtonKoniec.AutoSize = true;
            this.radioButtonKoniec.Location = new System.Drawing.Point(296, 20);
            this.radioButtonKoniec.Name = "radioButtonKoniec";
            this.radioButtonKoniec.Size = new System.Drawing.Size(85, 23);
            this.radioButtonKoniec.TabIndex = 1;
            this.radioButtonKoniec.TabStop = true;
            this.radioButtonKoniec.Text = "Koniec";
            this.radioButtonKoniec.UseVisualStyleBackColor = true;
            this.radioButtonKoniec.CheckedChanged += new System.EventHandler(this.radioButtonKoniec_CheckedChanged);
            // 
            // labelpoczatek
            // 
            this.labelpoczatek.Location = new System.Drawing.Point(62, 22);
            this.labelpoczatek.Name = "labelpoczatek";
            this.labelpoczatek.Size = new System.Drawing.Size(69, 23);
            this.labelpoczatek.TabIndex = 0;
            this.labelpoczatek.Text = "Początek";
            // 
            // dateEditPoczatek
            // 
            this.dateEditPoczatek.EditValue = new System.DateTime(2025, 11, 27, 0, 0, 0, 0);
            this.dateEditPoczatek.Location = new System.Drawing.Point(113, 19);
            this.dateEditPoczatek.Name = "dateEditPoczatek";
            this.dateEditPoczatek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditPoczatek.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditPoczatek.Size = new System.Drawing.Size(87, 30);
            this.dateEditPoczatek.TabIndex = 3;
            // 
            // textOpis
            // 
            this.textOpis.Location = new System.Drawing.Point(53, 351);
            this.textOpis.Name = "textOpis";
            this.textOpis.Size = new System.Drawing.Size(530, 56);
            this.textOpis.TabIndex = 2;
            // 
            // labelOpis
            // 
            this.labelOpis.Location = new System.Drawing.Point(22, 353);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Size = new System.Drawing.Size(34, 23);
            this.labelOpis.TabIndex = 0;
            this.labelOpis.Text = "Opis";
            // 
            // bOk
            // 
            this.bOk.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bOk.Appearance.Options.UseFont = true;
            this.bOk.Location = new System.Drawing.Point(458, 434);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(60, 25);
            this.bOk.TabIndex = 10;
            this.bOk.Text = "Zatwierdź";
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bExt
            // 
            this.bExt.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bExt.Appearance.Options.UseFont = true;
            this.bExt.Location = new System.Drawing.Point(524, 434);
            this.bExt.Name = "bExt";
            this.bExt.Size = new System.Drawing.Size(60, 25);
            this.bExt.TabIndex = 11;
            this.bExt.Text = "Zamknij";
            this.bExt.Click += new System.EventHandler(this.bExt_Click);
            // 
            // labelF10
            // 
            this.labelF10.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelF10.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelF10.Appearance.Options.UseFont = true;
            this.labelF10.Appearance.Options.UseForeColor = true;
            this.labelF10.Location = new System.Drawing.Point(458, 419);
            this.labelF10.Name = "labelF10";
            this.labelF10.Size = new System.Drawing.Size(28, 19);
            this.labelF10.TabIndex = 13;
            this.labelF10.Text = "F10";
            // 
            // labelEsc
            // 
            this.labelEsc.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelEsc.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelEsc.Appearance.Options.UseFont = true;
            this.labelEsc.Appearance.Options.UseForeColor = true;
            this.labelEsc.Location = new System.Drawing.Point(524, 419);
            this.labelEsc.Name = "labelEsc";
            this.labelEsc.Size = new System.Drawing.Size(28, 19);
            this.labelEsc.TabIndex = 14;
            this.labelEsc.Text = "Esc";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(252, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(66, 19);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Operacja";
            this.labelControl1.Visible = false;
            // 
            // lookUpEdit1
            // 
            this.lookUpEdit1.Location = new System.Drawing.Point(302, 38);
            this.lookUpEdit1.Name = "lookUpEdit1";
            this.lookUpEdit1.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lookUpEdit1.Properties.Appearance.Options.UseFont = true;
            this.lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("command_type", "command_type", 100, DevExpress.Utils.FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Nazwa", 38, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEdit1.Properties.DataSource = this.xpCollection1;
            this.lookUpEdit1.Properties.DisplayMember = "name";
            this.lookUpEdit1.Properties.DropDownRows = 4;
            this.lookUpEdit1.Properties.NullText = "";
            this.lookUpEdit1.Properties.ShowFooter = false;
            this.lookUpEdit1.Properties.ShowHeader = false;
            this.lookUpEdit1.Properties.ValueMember = "command_type";
            this.lookUpEdit1.Size = new System.Drawing.Size(281, 26);
            this.lookUpEdit1.TabIndex = 19;
            // 
            // xpCollection1
            // 
            this.xpCollection1.DisplayableProperties = "command_type;category_id;name;dbJOBSTEPSCollection;dbSCHEDULESCollection";
            this.xpCollection1.ObjectType = typeof(zarzadzanieUslugamiBase.WAPRO_UPDATE.dbJOBCOMMANDTYPE);
            // 
            // checkpowtarzaj
            // 
            this.checkpowtarzaj.Location = new System.Drawing.Point(11, 86);
            this.checkpowtarzaj.Name = "checkpowtarzaj";
            this.checkpowtarzaj.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkpowtarzaj.Properties.Appearance.Options.UseFont = true;
            this.checkpowtarzaj.Properties.Caption = "Uruchom w przypadku niewykonania w zaplanowanym czasie";
            this.checkpowtarzaj.Size = new System.Drawing.Size(341, 25);
            this.checkpowtarzaj.TabIndex = 20;
            // 
            // Harmonogram
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 470);
            this.Controls.Add(this.textOpis);
            this.Controls.Add(this.bExt);
            this.Controls.Add(this.labelOpis);
            this.Controls.Add(this.labelF10);
            this.Controls.Add(this.checkpowtarzaj);
            this.Controls.Add(this.labelEsc);
            this.Controls.Add(this.lookUpEdit1);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.groupBoxOkresTrwania);
            this.Controls.Add(this.groupBoxJednorazowe);
            this.Controls.Add(this.check_jednorazowo);
            this.Controls.Add(this.labelNazwa);
            this.Controls.Add(this.check_aktywny);
            this.Controls.Add(this.text_nazwa);
            this.Controls.Add(this.groupBoxCzestotliwosc);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("Harmonogram.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("Harmonogram.IconOptions.Image")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Harmonogram";
            this.Text = "Konfiguracja harmonogramu";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Harmonogram_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Harmonogram_KeyUp);
            this.groupBoxCzestotliwosc.ResumeLayout(false);
            this.groupBoxCzestotliwosc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKiedyMc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditRozpocznij.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCzestotliwosc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxRodzaj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checknd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checksb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkpt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkczw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checksr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkwt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkpon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_nazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_aktywny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_jednorazowo.Properties)).EndInit();
            this.groupBoxJednorazowe.ResumeLayout(false);
            this.groupBoxJednorazowe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditGodzina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditData.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditData.Properties)).EndInit();
            this.groupBoxOkresTrwania.ResumeLayout(false);
            this.groupBoxOkresTrwania.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditkoniec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditpoczatek.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKoniec.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKoniec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPoczatek.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPoczatek.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textOpis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkpowtarzaj.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager1;
        private System.Windows.Forms.GroupBox groupBoxCzestotliwosc;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.TextEdit text_nazwa;
        private DevExpress.XtraEditors.CheckEdit check_aktywny;
        private DevExpress.XtraEditors.LabelControl labelNazwa;
        private DevExpress.XtraEditors.CheckEdit check_jednorazowo;
        private System.Windows.Forms.GroupBox groupBoxJednorazowe;
        private System.Windows.Forms.GroupBox groupBoxOkresTrwania;
        private DevExpress.XtraEditors.SpinEdit spinEditKiedyMc;
        private DevExpress.XtraEditors.SpinEdit spinCzestotliwosc;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxRodzaj;
        private DevExpress.XtraEditors.CheckEdit checknd;
        private DevExpress.XtraEditors.CheckEdit checksb;
        private DevExpress.XtraEditors.CheckEdit checkpt;
        private DevExpress.XtraEditors.CheckEdit checkczw;
        private DevExpress.XtraEditors.CheckEdit checksr;
        private DevExpress.XtraEditors.CheckEdit checkwt;
        private DevExpress.XtraEditors.CheckEdit checkpon;
        private DevExpress.XtraEditors.LabelControl labelUruchomienie;
        private DevExpress.XtraEditors.LabelControl labelData;
        private DevExpress.XtraEditors.DateEdit dateEditKoniec;
        private System.Windows.Forms.RadioButton radioButtonNiekoncz;
        private System.Windows.Forms.RadioButton radioButtonKoniec;
        private DevExpress.XtraEditors.LabelControl labelpoczatek;
        private DevExpress.XtraEditors.LabelControl labelOpis;
        private DevExpress.XtraEditors.SimpleButton bOk;
        private DevExpress.XtraEditors.SimpleButton bExt;
        private DevExpress.XtraEditors.LabelControl labelF10;
        private DevExpress.XtraEditors.LabelControl labelEsc;
        private DevExpress.XtraEditors.DateEdit dateEditData;
        private DevExpress.XtraEditors.TimeEdit timeEditGodzina;
        private DevExpress.XtraEditors.LabelControl labelRozpocznij;
        private DevExpress.XtraEditors.LabelControl labelRozpocznijDzien;
        private DevExpress.XtraEditors.LabelControl labelDzienRozpoczecia;
        private DevExpress.XtraEditors.TimeEdit timeEditRozpocznij;
        private DevExpress.XtraEditors.MemoEdit textOpis;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DateEdit dateEditPoczatek;
        private DevExpress.XtraEditors.TimeEdit timeEditkoniec;
        private DevExpress.XtraEditors.TimeEdit timeEditpoczatek;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private DevExpress.Xpo.XPCollection xpCollection1;
        private DevExpress.XtraEditors.CheckEdit checkpowtarzaj;
    }
}

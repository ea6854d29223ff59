/*
 * Builds a DevExpress layout with two tabs and a bottom bar of buttons, then fills the license
 * fields from the application-wide license information. InitializeComponent creates, nests and
 * positions every editor and layout item. The constructor then writes into those editors. The
 * values are read once, at construction, so later changes to the license data do not reach the
 * editors.
 */
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Common.UI.Businesslink.Controls
{
    public class BusinesslinkServiceConfigurationControl : UserControl
    {
        public BusinesslinkServiceConfigurationControl()
        {
            // InitializeComponent must run first because it creates textEditNrLicencji and the
            // other editors; writing Text before it would dereference null fields.
            this.InitializeComponent();
            this.textEditNrLicencji.Text = ApplicationParameters.Instance.LicenseInfo.LicenseNumber;
            // The workstation count is shown as its ToString text, so for example 5 becomes "5".
            this.textEditLiczbaStanowisk.Text = ApplicationParameters.Instance.LicenseInfo.ComputersNumber.ToString();
            // Shows what Description() returns for the license variant.
            this.textEditWariantProgramu.Text = ApplicationParameters.Instance.LicenseInfo.LicenseVariant.Description();
            this.textEditNrWersji.Text = ApplicationParameters.Instance.LicenseInfo.ProductVersion;
            // The designer caption "Dane licencji programu {0}" is used as a format string, so {0}
            // becomes the product name; a product name "Abc" gives "Dane licencji programu Abc".
            // This works only once, because the substituted caption no longer has a placeholder.
            // Any other unmatched brace in the designer text would make String.Format throw
            // FormatException.
            this.layoutControlGroupDaneLicencji.Text = String.Format(this.layoutControlGroupDaneLicencji.Text, ApplicationParameters.Instance.ProductName);
        }



        #region Component Designer generated code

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
            // components stays null unless the designer registers container-tracked components, so
            // the check avoids a null dereference; nothing is released when disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in both cases, so child controls such as layoutControl are
            // released together with this control.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.textEditNrLicencji = new DevExpress.XtraEditors.TextEdit();
            this.textEditLiczbaStanowisk = new DevExpress.XtraEditors.TextEdit();
            this.textEditWariantProgramu = new DevExpress.XtraEditors.TextEdit();
            this.textEditNrWersji = new DevExpress.XtraEditors.TextEdit();
            this.textEdit8 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit9 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit10 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonWybierzPracownika = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit7 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonUsunKonfiguracje = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKonfiguruj = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupDanePodstawowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupDaneLicencji = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupDanePartnera = new DevExpress.XtraLayout.LayoutControlGroup();
            this.simpleLabelItemInfoNipPartnera = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlItemNIPPartnera = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNrWersji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWariantProgramu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLiczbaStanowisk = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrLicencji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupOsobaAdminUsluga = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNazwisko = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImie = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupUzytkownicy = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrLicencji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLiczbaStanowisk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWariantProgramu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrWersji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodstawowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneLicencji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePartnera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemInfoNipPartnera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPPartnera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrWersji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWariantProgramu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLiczbaStanowisk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrLicencji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOsobaAdminUsluga)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUzytkownicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.textEditNrLicencji);
            this.layoutControl.Controls.Add(this.textEditLiczbaStanowisk);
            this.layoutControl.Controls.Add(this.textEditWariantProgramu);
            this.layoutControl.Controls.Add(this.textEditNrWersji);
            this.layoutControl.Controls.Add(this.textEdit8);
            this.layoutControl.Controls.Add(this.textEdit9);
            this.layoutControl.Controls.Add(this.textEdit10);
            this.layoutControl.Controls.Add(this.simpleButtonWybierzPracownika);
            this.layoutControl.Controls.Add(this.textEdit7);
            this.layoutControl.Controls.Add(this.simpleButtonUsunKonfiguracje);
            this.layoutControl.Controls.Add(this.simpleButtonKonfiguruj);
            this.layoutControl.Controls.Add(this.simpleButton3);
            this.layoutControl.Controls.Add(this.simpleButton4);
            this.layoutControl.Controls.Add(this.simpleButton5);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1412, 621, 1081, 693);
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(1039, 432);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            // 
            // textEditNrLicencji
            // 
            this.textEditNrLicencji.Location = new System.Drawing.Point(157, 84);
            this.textEditNrLicencji.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEditNrLicencji.Name = "textEditNrLicencji";
            this.textEditNrLicencji.Size = new System.Drawing.Size(256, 26);
            this.textEditNrLicencji.StyleController = this.layoutControl;
            this.textEditNrLicencji.TabIndex = 4;
            // 
            // textEditLiczbaStanowisk
            // 
            this.textEditLiczbaStanowisk.Location = new System.Drawing.Point(157, 114);
            this.textEditLiczbaStanowisk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEditLiczbaStanowisk.Name = "textEditLiczbaStanowisk";
            this.textEditLiczbaStanowisk.Size = new System.Drawing.Size(256, 26);
            this.textEditLiczbaStanowisk.StyleController = this.layoutControl;
            this.textEditLiczbaStanowisk.TabIndex = 5;
            // 
            // textEditWariantProgramu
            // 
            this.textEditWariantProgramu.Location = new System.Drawing.Point(157, 144);
            this.textEditWariantProgramu.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEditWariantProgramu.Name = "textEditWariantProgramu";
            this.textEditWariantProgramu.Size = new System.Drawing.Size(256, 26);
            this.textEditWariantProgramu.StyleController = this.layoutControl;
            this.textEditWariantProgramu.TabIndex = 6;
            // 
            // textEditNrWersji
            // 
            this.textEditNrWersji.Location = new System.Drawing.Point(157, 174);
            this.textEditNrWersji.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEditNrWersji.Name = "textEditNrWersji";
            this.textEditNrWersji.Size = new System.Drawing.Size(256, 26);
            this.textEditNrWersji.StyleController = this.layoutControl;
            this.textEditNrWersji.TabIndex = 7;
            // 
            // textEdit8
            // 
            this.textEdit8.Location = new System.Drawing.Point(547, 122);
            this.textEdit8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEdit8.Name = "textEdit8";
            this.textEdit8.Size = new System.Drawing.Size(456, 26);
            this.textEdit8.StyleController = this.layoutControl;
            this.textEdit8.TabIndex = 11;
            // 
            // textEdit9
            // 
            this.textEdit9.Location = new System.Drawing.Point(547, 152);
            this.textEdit9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEdit9.Name = "textEdit9";
            this.textEdit9.Size = new System.Drawing.Size(456, 26);
            this.textEdit9.StyleController = this.layoutControl;
            this.textEdit9.TabIndex = 12;
            // 
            // textEdit10
            // 
            this.textEdit10.Location = new System.Drawing.Point(547, 182);
            this.textEdit10.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEdit10.Name = "textEdit10";
            this.textEdit10.Size = new System.Drawing.Size(456, 26);
            this.textEdit10.StyleController = this.layoutControl;
            this.textEdit10.TabIndex = 13;
            // 
            // simpleButtonWybierzPracownika
            // 
            this.simpleButtonWybierzPracownika.Location = new System.Drawing.Point(662, 212);
            this.simpleButtonWybierzPracownika.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButtonWybierzPracownika.Name = "simpleButtonWybierzPracownika";
            this.simpleButtonWybierzPracownika.Size = new System.Drawing.Size(341, 27);
            this.simpleButtonWybierzPracownika.StyleController = this.layoutControl;
            this.simpleButtonWybierzPracownika.TabIndex = 14;
            this.simpleButtonWybierzPracownika.Text = "Wybierz pracownika";
            // 
            // textEdit7
            // 
            this.textEdit7.Location = new System.Drawing.Point(149, 293);
            this.textEdit7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEdit7.Name = "textEdit7";
            this.textEdit7.Size = new System.Drawing.Size(263, 26);
            this.textEdit7.StyleController = this.layoutControl;
            this.textEdit7.TabIndex = 15;
            // 
            // simpleButtonUsunKonfiguracje
            // 
            this.simpleButtonUsunKonfiguracje.Location = new System.Drawing.Point(2, 379);
            this.simpleButtonUsunKonfiguracje.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButtonUsunKonfiguracje.Name = "simpleButtonUsunKonfiguracje";
            this.simpleButtonUsunKonfiguracje.Size = new System.Drawing.Size(169, 24);
            this.simpleButtonUsunKonfiguracje.StyleController = this.layoutControl;
            this.simpleButtonUsunKonfiguracje.TabIndex = 16;
            this.simpleButtonUsunKonfiguracje.Text = "Usuń konfigurację";
            // 
            // simpleButtonKonfiguruj
            // 
            this.simpleButtonKonfiguruj.Location = new System.Drawing.Point(454, 379);
            this.simpleButtonKonfiguruj.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButtonKonfiguruj.Name = "simpleButtonKonfiguruj";
            this.simpleButtonKonfiguruj.Size = new System.Drawing.Size(191, 24);
            this.simpleButtonKonfiguruj.StyleController = this.layoutControl;
            this.simpleButtonKonfiguruj.TabIndex = 17;
            this.simpleButtonKonfiguruj.Text = "Konfiguruj";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(797, 379);
            this.simpleButton3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(123, 24);
            this.simpleButton3.StyleController = this.layoutControl;
            this.simpleButton3.TabIndex = 18;
            this.simpleButton3.Text = "Zarejestruj";
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(649, 379);
            this.simpleButton4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(144, 24);
            this.simpleButton4.StyleController = this.layoutControl;
            this.simpleButton4.TabIndex = 19;
            this.simpleButton4.Text = "Sprawdź status";
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(924, 379);
            this.simpleButton5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(113, 24);
            this.simpleButton5.StyleController = this.layoutControl;
            this.simpleButton5.TabIndex = 20;
            this.simpleButton5.Text = "Zamknij";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup,
            this.layoutControlGroup1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(1039, 432);
            this.Root.TextVisible = false;
            // 
            // tabbedControlGroup
            // 
            this.tabbedControlGroup.CustomizationFormText = "tabbedControlGroup";
            this.tabbedControlGroup.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup.Name = "tabbedControlGroup";
            this.tabbedControlGroup.SelectedTabPage = this.layoutControlGroupDanePodstawowe;
            this.tabbedControlGroup.Size = new System.Drawing.Size(1039, 355);
            this.tabbedControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDanePodstawowe,
            this.layoutControlGroupUzytkownicy});
            // 
            // layoutControlGroupDanePodstawowe
            // 
            this.layoutControlGroupDanePodstawowe.CustomizationFormText = "Dane podstawowe";
            this.layoutControlGroupDanePodstawowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDaneLicencji});
            this.layoutControlGroupDanePodstawowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDanePodstawowe.Name = "layoutControlGroupDanePodstawowe";
            this.layoutControlGroupDanePodstawowe.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroupDanePodstawowe.OptionsItemText.TextToControlDistance = 20;
            this.layoutControlGroupDanePodstawowe.Size = new System.Drawing.Size(1019, 301);
            this.layoutControlGroupDanePodstawowe.Text = "Dane podstawowe";
            // 
            // layoutControlGroupDaneLicencji
            // 
            this.layoutControlGroupDaneLicencji.CustomizationFormText = "Dane licencji programu {0}";
            this.layoutControlGroupDaneLicencji.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDanePartnera,
            this.layoutControlGroup2,
            this.layoutControlGroupOsobaAdminUsluga,
            this.emptySpaceItem3});
            this.layoutControlGroupDaneLicencji.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDaneLicencji.Name = "layoutControlGroupDaneLicencji";
            this.layoutControlGroupDaneLicencji.Size = new System.Drawing.Size(1019, 301);
            this.layoutControlGroupDaneLicencji.Text = "Dane licencji programu {0}";
            // 
            // layoutControlGroupDanePartnera
            // 
            this.layoutControlGroupDanePartnera.CustomizationFormText = "Partner RALSAVEL* (dostawca programu)";
            this.layoutControlGroupDanePartnera.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.simpleLabelItemInfoNipPartnera,
            this.layoutControlItemNIPPartnera,
            this.emptySpaceItem4});
            this.layoutControlGroupDanePartnera.Location = new System.Drawing.Point(0, 171);
            this.layoutControlGroupDanePartnera.Name = "layoutControlGroupDanePartnera";
            this.layoutControlGroupDanePartnera.Size = new System.Drawing.Size(995, 80);
            this.layoutControlGroupDanePartnera.Text = "Partner RALSAVEL* (dostawca programu)";
            // 
            // simpleLabelItemInfoNipPartnera
            // 
            this.simpleLabelItemInfoNipPartnera.AllowHotTrack = false;
            this.simpleLabelItemInfoNipPartnera.CustomizationFormText = "* podaj NIP firmy realizującej obslugę informatyczną";
            this.simpleLabelItemInfoNipPartnera.Location = new System.Drawing.Point(422, 0);
            this.simpleLabelItemInfoNipPartnera.Name = "simpleLabelItemInfoNipPartnera";
            this.simpleLabelItemInfoNipPartnera.Size = new System.Drawing.Size(549, 30);
            this.simpleLabelItemInfoNipPartnera.Text = "* podaj NIP firmy realizującej obslugę informatyczną";
            this.simpleLabelItemInfoNipPartnera.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItemInfoNipPartnera.TextSize = new System.Drawing.Size(49, 20);
            // 
            // layoutControlItemNIPPartnera
            // 
            this.layoutControlItemNIPPartnera.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemNIPPartnera.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemNIPPartnera.Control = this.textEdit7;
            this.layoutControlItemNIPPartnera.CustomizationFormText = "NIP Partnera";
            this.layoutControlItemNIPPartnera.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNIPPartnera.Name = "layoutControlItemNIPPartnera";
            this.layoutControlItemNIPPartnera.Size = new System.Drawing.Size(380, 30);
            this.layoutControlItemNIPPartnera.Text = "NIP Partnera";
            this.layoutControlItemNIPPartnera.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemNIPPartnera.TextSize = new System.Drawing.Size(93, 20);
            this.layoutControlItemNIPPartnera.TextToControlDistance = 20;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(380, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(42, 30);
            this.emptySpaceItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNrWersji,
            this.layoutControlItemWariantProgramu,
            this.layoutControlItemLiczbaStanowisk,
            this.layoutControlItemNrLicencji});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(393, 171);
            // 
            // layoutControlItemNrWersji
            // 
            this.layoutControlItemNrWersji.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemNrWersji.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemNrWersji.Control = this.textEditNrWersji;
            this.layoutControlItemNrWersji.CustomizationFormText = "Nr wersji";
            this.layoutControlItemNrWersji.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItemNrWersji.Name = "layoutControlItemNrWersji";
            this.layoutControlItemNrWersji.Size = new System.Drawing.Size(393, 81);
            this.layoutControlItemNrWersji.Text = "Nr wersji";
            this.layoutControlItemNrWersji.TextSize = new System.Drawing.Size(113, 19);
            // 
            // layoutControlItemWariantProgramu
            // 
            this.layoutControlItemWariantProgramu.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemWariantProgramu.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemWariantProgramu.Control = this.textEditWariantProgramu;
            this.layoutControlItemWariantProgramu.CustomizationFormText = "Wariant programu";
            this.layoutControlItemWariantProgramu.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItemWariantProgramu.Name = "layoutControlItemWariantProgramu";
            this.layoutControlItemWariantProgramu.Size = new System.Drawing.Size(393, 30);
            this.layoutControlItemWariantProgramu.Text = "Wariant programu";
            this.layoutControlItemWariantProgramu.TextSize = new System.Drawing.Size(113, 19);
            // 
            // layoutControlItemLiczbaStanowisk
            // 
            this.layoutControlItemLiczbaStanowisk.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemLiczbaStanowisk.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemLiczbaStanowisk.Control = this.textEditLiczbaStanowisk;
            this.layoutControlItemLiczbaStanowisk.CustomizationFormText = "Liczba stanowisk";
            this.layoutControlItemLiczbaStanowisk.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItemLiczbaStanowisk.Name = "layoutControlItemLiczbaStanowisk";
            this.layoutControlItemLiczbaStanowisk.Size = new System.Drawing.Size(393, 30);
            this.layoutControlItemLiczbaStanowisk.Text = "Liczba stanowisk";
            this.layoutControlItemLiczbaStanowisk.TextSize = new System.Drawing.Size(113, 19);
            // 
            // layoutControlItemNrLicencji
            // 
            this.layoutControlItemNrLicencji.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemNrLicencji.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemNrLicencji.Control = this.textEditNrLicencji;
            this.layoutControlItemNrLicencji.CustomizationFormText = "Nr licencji";
            this.layoutControlItemNrLicencji.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNrLicencji.Name = "layoutControlItemNrLicencji";
            this.layoutControlItemNrLicencji.Size = new System.Drawing.Size(393, 30);
            this.layoutControlItemNrLicencji.Text = "Nr licencji";
            this.layoutControlItemNrLicencji.TextSize = new System.Drawing.Size(113, 19);
            // 
            // layoutControlGroupOsobaAdminUsluga
            // 
            this.layoutControlGroupOsobaAdminUsluga.CustomizationFormText = "Osoba administrująca usługą";
            this.layoutControlGroupOsobaAdminUsluga.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItemEmail,
            this.layoutControlItemNazwisko,
            this.layoutControlItemImie,
            this.emptySpaceItem1});
            this.layoutControlGroupOsobaAdminUsluga.Location = new System.Drawing.Point(434, 0);
            this.layoutControlGroupOsobaAdminUsluga.Name = "layoutControlGroupOsobaAdminUsluga";
            this.layoutControlGroupOsobaAdminUsluga.Size = new System.Drawing.Size(561, 171);
            this.layoutControlGroupOsobaAdminUsluga.Text = "Osoba administrująca usługą";
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.simpleButtonWybierzPracownika;
            this.layoutControlItem11.Location = new System.Drawing.Point(192, 90);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(345, 31);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItemEmail
            // 
            this.layoutControlItemEmail.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemEmail.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemEmail.Control = this.textEdit10;
            this.layoutControlItemEmail.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItemEmail.Name = "layoutControlItemEmail";
            this.layoutControlItemEmail.Size = new System.Drawing.Size(537, 30);
            this.layoutControlItemEmail.Text = "Email";
            this.layoutControlItemEmail.TextSize = new System.Drawing.Size(57, 19);
            // 
            // layoutControlItemNazwisko
            // 
            this.layoutControlItemNazwisko.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemNazwisko.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemNazwisko.Control = this.textEdit9;
            this.layoutControlItemNazwisko.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItemNazwisko.Name = "layoutControlItemNazwisko";
            this.layoutControlItemNazwisko.Size = new System.Drawing.Size(537, 30);
            this.layoutControlItemNazwisko.Text = "Nazwisko";
            this.layoutControlItemNazwisko.TextSize = new System.Drawing.Size(57, 19);
            // 
            // layoutControlItemImie
            // 
            this.layoutControlItemImie.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemImie.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemImie.Control = this.textEdit8;
            this.layoutControlItemImie.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemImie.Name = "layoutControlItemImie";
            this.layoutControlItemImie.Size = new System.Drawing.Size(537, 30);
            this.layoutControlItemImie.Text = "Imię";
            this.layoutControlItemImie.TextSize = new System.Drawing.Size(57, 19);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 90);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(192, 31);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(393, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(41, 171);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupUzytkownicy
            // 
            this.layoutControlGroupUzytkownicy.CustomizationFormText = "Użytkownicy";
            this.layoutControlGroupUzytkownicy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupUzytkownicy.Name = "layoutControlGroupUzytkownicy";
            this.layoutControlGroupUzytkownicy.Size = new System.Drawing.Size(1019, 301);
            this.layoutControlGroupUzytkownicy.Text = "Użytkownicy";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem5,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.emptySpaceItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 355);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1039, 77);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonUsunKonfiguracje;
            this.layoutControlItem1.CustomizationFormText = "Ctrl+Del";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(113, 50);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(173, 77);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "Ctrl+Del";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(52, 19);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButton5;
            this.layoutControlItem5.Location = new System.Drawing.Point(922, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(56, 50);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(117, 77);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "Esc";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(52, 19);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButton3;
            this.layoutControlItem3.Location = new System.Drawing.Point(795, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(73, 50);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(127, 77);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "F10";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(52, 19);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.simpleButton4;
            this.layoutControlItem4.Location = new System.Drawing.Point(647, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(99, 50);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(148, 77);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "F9";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(52, 19);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonKonfiguruj;
            this.layoutControlItem2.Location = new System.Drawing.Point(452, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 50);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(69, 50);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(195, 77);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "F8";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(52, 19);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(173, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(279, 77);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // BusinesslinkServiceConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "BusinesslinkServiceConfigurationControl";
            this.Size = new System.Drawing.Size(1039, 432);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrLicencji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLiczbaStanowisk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWariantProgramu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrWersji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodstawowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneLicencji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePartnera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemInfoNipPartnera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPPartnera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrWersji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWariantProgramu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLiczbaStanowisk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrLicencji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOsobaAdminUsluga)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUzytkownicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
        /// <summary>
        /// Single docked host for every editor and button. Its Root splits into the tabbed area,
        /// 355 high, and the button bar at y 355, 77 high, which together make the control's 432.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.TextEdit textEditNrLicencji;
        private DevExpress.XtraEditors.TextEdit textEditLiczbaStanowisk;
        private DevExpress.XtraEditors.TextEdit textEditWariantProgramu;
        private DevExpress.XtraEditors.TextEdit textEditNrWersji;
        /// <summary>
        /// Editor under the "Imię" caption in the administrator group; textEdit9 and textEdit10 sit
        /// below it under "Nazwisko" and "Email".
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit8;
        private DevExpress.XtraEditors.TextEdit textEdit9;
        private DevExpress.XtraEditors.TextEdit textEdit10;
        private DevExpress.XtraEditors.SimpleButton simpleButtonWybierzPracownika;
        /// <summary>
        /// Editor under the "NIP Partnera" caption in the partner group.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit7;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDanePodstawowe;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDaneLicencji;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDanePartnera;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemInfoNipPartnera;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIPPartnera;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrWersji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWariantProgramu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLiczbaStanowisk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrLicencji;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOsobaAdminUsluga;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEmail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwisko;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImie;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupUzytkownicy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUsunKonfiguracje;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        /// <summary>
        /// Holds the delete-configuration button and draws the caption "Ctrl+Del" beneath it; the
        /// other bar items show F8, F9, F10 and Esc the same way.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKonfiguruj;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PELSANIA.RALSAVEL.Controls
{
    partial class DateFromTo
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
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
            this.dateEditDo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditOd = new DevExpress.XtraEditors.DateEdit();
            this.dateNavigatorDataOd = new DevExpress.XtraScheduler.DateNavigator();
            this.dateNavigatorDataDo = new DevExpress.XtraScheduler.DateNavigator();
            this.labelControlOd = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDo = new DevExpress.XtraEditors.LabelControl();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlWybranyOkres = new DevExpress.XtraEditors.LabelControl();
            this.spinEditYearDo = new DevExpress.XtraEditors.SpinEdit();
            this.monthEditDo = new DevExpress.XtraScheduler.UI.MonthEdit();
            this.spinEditYearOd = new DevExpress.XtraEditors.SpinEdit();
            this.monthEditOd = new DevExpress.XtraScheduler.UI.MonthEdit();
            this.btnWybierz = new PELSANIA.RALSAVEL.Controls.OperationButton();
            

            this.skinManager = new PELSANIA.RALSAVEL.Classes.SkinManager();


            ((System.ComponentModel.ISupportInitialize)(this.dateEditDo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataOd.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataDo.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditYearDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthEditDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditYearOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthEditOd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateEditDo
            // 
            this.dateEditDo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.dateEditDo.EditValue = null;
            this.dateEditDo.Location = new System.Drawing.Point(405, 339);
            this.dateEditDo.Margin = new Padding(3, 5, 3, 5);
            this.dateEditDo.Name = "dateEditDo";
            this.dateEditDo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateEditDo.Properties.Appearance.Options.UseFont = true;
            this.dateEditDo.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dateEditDo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateEditDo.Properties.ValidateOnEnterKey = true;
            this.dateEditDo.Size = new System.Drawing.Size(86, 26);
            this.dateEditDo.TabIndex = 5;
            this.dateEditDo.EditValueChanged += new System.EventHandler(this.dateEditDo_EditValueChanged);
            // 
            // dateEditOd
            // 
            this.dateEditOd.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.dateEditOd.EditValue = null;
            this.dateEditOd.Location = new System.Drawing.Point(270, 339);
            this.dateEditOd.Margin = new Padding(3, 5, 3, 5);
            this.dateEditOd.Name = "dateEditOd";
            this.dateEditOd.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateEditOd.Properties.Appearance.Options.UseFont = true;
            this.dateEditOd.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dateEditOd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateEditOd.Properties.ValidateOnEnterKey = true;
            this.dateEditOd.Size = new System.Drawing.Size(86, 26);
            this.dateEditOd.TabIndex = 4;
            this.dateEditOd.EditValueChanged += new System.EventHandler(this.dateEditOd_EditValueChanged);
            // 
            // dateNavigatorDataOd
            // 
            this.dateNavigatorDataOd.AllowDrop = false;
            this.dateNavigatorDataOd.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateNavigatorDataOd.Appearance.Options.UseFont = true;
            this.dateNavigatorDataOd.CalendarAppearance.DayCellSelected.ForeColor = System.Drawing.Color.Black;
            this.dateNavigatorDataOd.CalendarAppearance.DayCellSelected.Options.UseForeColor = true;
            this.dateNavigatorDataOd.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dateNavigatorDataOd.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.dateNavigatorDataOd.CellPadding = new Padding(2);
            this.dateNavigatorDataOd.DateTime = new System.DateTime(2105, 07, 21, 00, 0, 0, 0);
            this.dateNavigatorDataOd.EditValue = new System.DateTime(2105, 07, 21, 00, 0, 0, 0);
            this.dateNavigatorDataOd.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateNavigatorDataOd.HighlightTodayCell = DevExpress.Utils.DefaultBoolean.False;
            this.dateNavigatorDataOd.Location = new System.Drawing.Point(15, 74);
            this.dateNavigatorDataOd.Margin = new Padding(3, 5, 3, 5);
            this.dateNavigatorDataOd.Name = "dateNavigatorDataOd";
            this.dateNavigatorDataOd.SelectionMode = DevExpress.XtraEditors.Repository.CalendarSelectionMode.Single;
            this.dateNavigatorDataOd.ShowHeader = false;
            this.dateNavigatorDataOd.ShowTodayButton = false;
            this.dateNavigatorDataOd.ShowWeekNumbers = false;
            this.dateNavigatorDataOd.Size = new System.Drawing.Size(299, 252);
            this.dateNavigatorDataOd.TabIndex = 2;
            this.dateNavigatorDataOd.TabStop = false;
            this.dateNavigatorDataOd.EditValueChanged += new System.EventHandler(this.dateNavigatorDataOd_EditValueChanged);
            // 
            // dateNavigatorDataDo
            // 
            this.dateNavigatorDataDo.AllowDrop = false;
            this.dateNavigatorDataDo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateNavigatorDataDo.Appearance.Options.UseFont = true;
            this.dateNavigatorDataDo.CalendarAppearance.DayCellSelected.ForeColor = System.Drawing.Color.Black;
            this.dateNavigatorDataDo.CalendarAppearance.DayCellSelected.Options.UseForeColor = true;
            this.dateNavigatorDataDo.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dateNavigatorDataDo.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.dateNavigatorDataDo.CellPadding = new Padding(2);
            this.dateNavigatorDataDo.DateTime = new System.DateTime(2012, 12, 21, 00, 0, 0, 0);
            this.dateNavigatorDataDo.EditValue = new System.DateTime(2012, 12, 21, 00, 0, 0, 0);
            this.dateNavigatorDataDo.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateNavigatorDataDo.HighlightTodayCell = DevExpress.Utils.DefaultBoolean.False;
            this.dateNavigatorDataDo.Location = new System.Drawing.Point(329, 74);
            this.dateNavigatorDataDo.Margin = new Padding(3, 5, 3, 5);
            this.dateNavigatorDataDo.Name = "dateNavigatorDataDo";
            this.dateNavigatorDataDo.SelectionMode = DevExpress.XtraEditors.Repository.CalendarSelectionMode.Single;
            this.dateNavigatorDataDo.ShowHeader = false;
            this.dateNavigatorDataDo.ShowTodayButton = false;
            this.dateNavigatorDataDo.ShowWeekNumbers = false;
            this.dateNavigatorDataDo.Size = new System.Drawing.Size(299, 252);
            this.dateNavigatorDataDo.TabIndex = 3;
            this.dateNavigatorDataDo.TabStop = false;
            this.dateNavigatorDataDo.EditValueChanged += new System.EventHandler(this.dateNavigatorDataDo_EditValueChanged);
            // 
            // labelControlOd
            // 
            this.labelControlOd.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControlOd.Appearance.Options.UseFont = true;
            this.labelControlOd.LineVisible = true;
            this.labelControlOd.Location = new System.Drawing.Point(15, 43);
            this.labelControlOd.Margin = new Padding(3, 5, 3, 5);
            this.labelControlOd.Name = "labelControlOd";
            this.labelControlOd.Size = new System.Drawing.Size(20, 19);
            this.labelControlOd.TabIndex = 0;
            this.labelControlOd.Text = "Od";
            this.labelControlOd.UseMnemonic = false;
            // 
            // labelControlDo
            // 
            this.labelControlDo.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControlDo.Appearance.Options.UseFont = true;
            this.labelControlDo.Location = new System.Drawing.Point(330, 43);
            this.labelControlDo.Margin = new Padding(3, 5, 3, 5);
            this.labelControlDo.Name = "labelControlDo";
            this.labelControlDo.Size = new System.Drawing.Size(19, 19);
            this.labelControlDo.TabIndex = 0;
            this.labelControlDo.Text = "Do";
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.labelControl1);
            this.groupControl.Controls.Add(this.labelControlWybranyOkres);
            this.groupControl.Controls.Add(this.spinEditYearDo);
            this.groupControl.Controls.Add(this.monthEditDo);
            this.groupControl.Controls.Add(this.spinEditYearOd);
            this.groupControl.Controls.Add(this.monthEditOd);
            this.groupControl.Controls.Add(this.btnWybierz);
            this.groupControl.Controls.Add(this.labelControlDo);
            this.groupControl.Controls.Add(this.dateEditDo);
            this.groupControl.Controls.Add(this.labelControlOd);
            this.groupControl.Controls.Add(this.dateEditOd);
            this.groupControl.Controls.Add(this.dateNavigatorDataDo);
            this.groupControl.Controls.Add(this.dateNavigatorDataOd);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Margin = new Padding(3, 5, 3, 5);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(644, 384);
            this.groupControl.TabIndex = 13;
            this.groupControl.TabStop = true;
            this.groupControl.Text = "Wybierz zakres dat";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(371, 342);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(16, 19);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "do";
            // 
            // labelControlWybranyOkres
            // 
            this.labelControlWybranyOkres.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.labelControlWybranyOkres.Location = new System.Drawing.Point(98, 342);
            this.labelControlWybranyOkres.Name = "labelControlWybranyOkres";
            this.labelControlWybranyOkres.Size = new System.Drawing.Size(141, 19);
            this.labelControlWybranyOkres.TabIndex = 7;
            this.labelControlWybranyOkres.Text = "Wybrany zakres dat od";
            // 
            // spinEditYearDo
            // 
            this.spinEditYearDo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditYearDo.Location = new System.Drawing.Point(493, 40);
            this.spinEditYearDo.Margin = new Padding(3, 4, 3, 4);
            this.spinEditYearDo.Name = "spinEditYearDo";
            this.spinEditYearDo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spinEditYearDo.Properties.IsFloatValue = false;
            this.spinEditYearDo.Properties.Mask.EditMask = "f0";
            this.spinEditYearDo.Size = new System.Drawing.Size(111, 26);
            this.spinEditYearDo.TabIndex = 3;
            this.spinEditYearDo.EditValueChanged += new System.EventHandler(this.spinEditYearDo_EditValueChanged);
            // 
            // monthEditDo
            // 
            this.monthEditDo.Location = new System.Drawing.Point(354, 40);
            this.monthEditDo.Margin = new Padding(3, 4, 3, 4);
            this.monthEditDo.Name = "monthEditDo";
            this.monthEditDo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.monthEditDo.Properties.DropDownRows = 12;
            this.monthEditDo.Size = new System.Drawing.Size(133, 26);
            this.monthEditDo.TabIndex = 2;
            this.monthEditDo.EditValueChanged += new System.EventHandler(this.monthEditDo_EditValueChanged);
            // 
            // spinEditYearOd
            // 
            this.spinEditYearOd.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditYearOd.Location = new System.Drawing.Point(180, 40);
            this.spinEditYearOd.Margin = new Padding(3, 4, 3, 4);
            this.spinEditYearOd.Name = "spinEditYearOd";
            this.spinEditYearOd.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.spinEditYearOd.Properties.IsFloatValue = false;
            this.spinEditYearOd.Properties.Mask.EditMask = "f0";
            this.spinEditYearOd.Size = new System.Drawing.Size(111, 26);
            this.spinEditYearOd.TabIndex = 1;
            this.spinEditYearOd.EditValueChanged += new System.EventHandler(this.spinEditYearOd_EditValueChanged);
            // 
            // monthEditOd
            // 
            this.monthEditOd.Location = new System.Drawing.Point(41, 40);
            this.monthEditOd.Margin = new Padding(3, 4, 3, 4);
            this.monthEditOd.Name = "monthEditOd";
            this.monthEditOd.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.monthEditOd.Properties.DropDownRows = 12;
            this.monthEditOd.Size = new System.Drawing.Size(133, 26);
            this.monthEditOd.TabIndex = 0;
            this.monthEditOd.EditValueChanged += new System.EventHandler(this.monthEditOd_EditValueChanged);
            // 
            // btnWybierz
            // 
            this.btnWybierz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnWybierz.ButtonText = "";
            this.btnWybierz.ButtonToolTip = "";
            this.btnWybierz.Location = new System.Drawing.Point(526, 331);
            this.btnWybierz.Margin = new Padding(3, 6, 3, 6);
            this.btnWybierz.Name = "btnWybierz";
            this.btnWybierz.Size = new System.Drawing.Size(102, 40);
            this.btnWybierz.TabIndex = 6;



            // 
            // DateFromTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Margin = new Padding(3, 5, 3, 5);
            this.Name = "DateFromTo";
            this.Size = new System.Drawing.Size(644, 384);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataOd.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataDo.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateNavigatorDataDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.groupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditYearDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthEditDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditYearOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthEditOd.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.DateEdit dateEditDo;
        private DevExpress.XtraEditors.DateEdit dateEditOd;
        private DevExpress.XtraEditors.LabelControl labelControlDo;
        private DevExpress.XtraEditors.LabelControl labelControlOd;
        private DevExpress.XtraScheduler.DateNavigator dateNavigatorDataDo;
        private DevExpress.XtraScheduler.DateNavigator dateNavigatorDataOd;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private PELSANIA.RALSAVEL.Controls.OperationButton btnWybierz;
        private DevExpress.XtraScheduler.UI.MonthEdit monthEditOd;
        private DevExpress.XtraEditors.SpinEdit spinEditYearOd;
        private DevExpress.XtraEditors.SpinEdit spinEditYearDo;
        private DevExpress.XtraScheduler.UI.MonthEdit monthEditDo;
        private PELSANIA.RALSAVEL.Classes.SkinManager skinManager;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControlWybranyOkres;
    }
}

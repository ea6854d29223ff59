/*
 * Shows a list of operations in a grid where each row's template is chosen from a dropdown of
 * template names. On load, the grid is filled from
 * ProceduryWbudowane.PobierzListeSzablonowOperacje, and LadujLookup then sets up the template
 * dropdown from PobierzListeSzablonow2. Only after both are loaded is the edit-change handler
 * attached. The Global passed to the constructor is kept and given to both data calls. Escape
 * closes the form through the Zamknij button, and F1 is swallowed.
 */
using PELSANIA.RALSAVEL.DMS.Controls;
using PELSANIA.RALSAVEL.DMS.Forms;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using PELSANIA.RALSAVEL.DMS.Registries;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    public partial class PrzypisanieSzablonow : XtraForm
    {
        private DevExpress.XtraEditors.PanelControl panelGorny;
        private DevExpress.XtraGrid.GridControl grdControlSzablony;
        private DevExpress.XtraGrid.Views.Grid.GridView grViewSzablony;
        private DevExpress.XtraEditors.PanelControl panelDolny;
        private DevExpress.XtraEditors.SimpleButton sBtnZamknij;
        private DevExpress.XtraEditors.LabelControl lblEsc;
        private DevExpress.XtraGrid.Columns.GridColumn KOD_OPERACJI;
        private DevExpress.XtraGrid.Columns.GridColumn opis;
        private DevExpress.XtraGrid.Columns.GridColumn ID_SZABLONU;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private System.Windows.Forms.Panel panelDolnyKreska;
        /// <summary>
        /// Set once in the constructor and passed to every data query this form makes.
        /// </summary>
        private Global glob = null;
        private BindingList<string> comboList = new BindingList<string>();
        private System.ComponentModel.IContainer components = null;

        public PrzypisanieSzablonow(Global glob)
        {
            InitializeComponent();
            this.glob = glob;
        }

        private void sBtnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Returning true marks F1 as handled so it goes no further, and Escape follows the
            // same path as a click on Zamknij.
            if (keyData == Keys.F1)
                return true;
            else if (keyData == Keys.Escape)
            {
                sBtnZamknij.PerformClick();
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PrzypisanieSzablonow_Load(object sender, EventArgs e)
        {
            grdControlSzablony.DataSource = ProceduryWbudowane.PobierzListeSzablonowOperacje(glob);
            LadujLookup();
            // Subscribed after the grid and dropdown already hold their data.
            repositoryItemLookUpEdit1.EditValueChanged += new System.EventHandler(repositoryItemLookUpEdit1_EditValueChanged);
        }

        private void LadujLookup()
        {
            // Columns are added, not replaced, so this runs once per form from Load. The cell
            // stores ID_SZABLONU while the dropdown shows NAZWA; hiding the ID column and the
            // header leaves only names visible.
            repositoryItemLookUpEdit1.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ID_SZABLONU"));
            repositoryItemLookUpEdit1.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NAZWA"));
            repositoryItemLookUpEdit1.ValueMember = "ID_SZABLONU";
            repositoryItemLookUpEdit1.DisplayMember = "NAZWA";
            repositoryItemLookUpEdit1.DataSource = ProceduryWbudowane.PobierzListeSzablonow2(glob);
            repositoryItemLookUpEdit1.ShowHeader = false;
            repositoryItemLookUpEdit1.Columns["ID_SZABLONU"].Visible = false;
        }

        private string PodajKodOperacji()
        {
            // KOD_OPERACJI is in the view but not visible. ToString is called directly, so a data
            // row with a non-null code must be focused.
            return grViewSzablony.GetRowCellValue(grViewSzablony.FocusedRowHandle, "KOD_OPERACJI").ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the ID_SZABLONU cell is editable, through the lookup with its button always shown;
        /// OPIS and KOD_OPERACJI have AllowEdit off.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrzypisanieSzablonow));
            this.panelGorny = new DevExpress.XtraEditors.PanelControl();
            this.grdControlSzablony = new DevExpress.XtraGrid.GridControl();
            this.grViewSzablony = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.opis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ID_SZABLONU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.KOD_OPERACJI = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panelDolny = new DevExpress.XtraEditors.PanelControl();
            this.lblEsc = new DevExpress.XtraEditors.LabelControl();
            this.sBtnZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.panelDolnyKreska = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.panelGorny)).BeginInit();
            this.panelGorny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlSzablony)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grViewSzablony)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDolny)).BeginInit();
            this.panelDolny.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGorny
            // 
            this.panelGorny.Controls.Add(this.grdControlSzablony);
            this.panelGorny.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGorny.Location = new System.Drawing.Point(0, 0);
            this.panelGorny.Name = "panelGorny";
            this.panelGorny.Size = new System.Drawing.Size(510, 290);
            this.panelGorny.TabIndex = 0;
            // 
            // grdControlSzablony
            // 
            this.grdControlSzablony.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdControlSzablony.Location = new System.Drawing.Point(2, 2);
            this.grdControlSzablony.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.grdControlSzablony.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdControlSzablony.MainView = this.grViewSzablony;
            this.grdControlSzablony.Name = "grdControlSzablony";
            this.grdControlSzablony.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemComboBox1});
            this.grdControlSzablony.Size = new System.Drawing.Size(506, 286);
            this.grdControlSzablony.TabIndex = 0;
            this.grdControlSzablony.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grViewSzablony});
            // 
            // grViewSzablony
            // 
            this.grViewSzablony.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.opis,
            this.ID_SZABLONU,
            this.KOD_OPERACJI});
            this.grViewSzablony.CustomizationFormBounds = new System.Drawing.Rectangle(729, 250, 216, 183);
            this.grViewSzablony.GridControl = this.grdControlSzablony;
            this.grViewSzablony.Name = "grViewSzablony";
            this.grViewSzablony.OptionsView.ShowGroupPanel = false;
            // 
            // opis
            // 
            this.opis.Caption = "Opis";
            this.opis.FieldName = "OPIS";
            this.opis.Name = "opis";
            this.opis.OptionsColumn.AllowEdit = false;
            this.opis.Visible = true;
            this.opis.VisibleIndex = 0;
            this.opis.Width = 706;
            // 
            // ID_SZABLONU
            // 
            this.ID_SZABLONU.Caption = "Szablon";
            this.ID_SZABLONU.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.ID_SZABLONU.FieldName = "ID_SZABLONU";
            this.ID_SZABLONU.Name = "ID_SZABLONU";
            this.ID_SZABLONU.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ID_SZABLONU.Visible = true;
            this.ID_SZABLONU.VisibleIndex = 1;
            this.ID_SZABLONU.Width = 910;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.DropDownRows = 10;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "<Wybierz szablon>";
            // 
            // KOD_OPERACJI
            // 
            this.KOD_OPERACJI.Caption = "Kod operacji";
            this.KOD_OPERACJI.FieldName = "KOD_OPERACJI";
            this.KOD_OPERACJI.Name = "KOD_OPERACJI";
            this.KOD_OPERACJI.OptionsColumn.AllowEdit = false;
            this.KOD_OPERACJI.Width = 178;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // panelDolny
            // 
            this.panelDolny.Controls.Add(this.panelDolnyKreska);
            this.panelDolny.Controls.Add(this.lblEsc);
            this.panelDolny.Controls.Add(this.sBtnZamknij);
            this.panelDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDolny.Location = new System.Drawing.Point(0, 287);
            this.panelDolny.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.panelDolny.Name = "panelDolny";
            this.panelDolny.Size = new System.Drawing.Size(510, 63);
            this.panelDolny.TabIndex = 1;
            // 
            // lblEsc
            // 
            this.lblEsc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEsc.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblEsc.Location = new System.Drawing.Point(425, 9);
            this.lblEsc.Name = "lblEsc";
            this.lblEsc.Size = new System.Drawing.Size(16, 13);
            this.lblEsc.TabIndex = 1;
            this.lblEsc.Text = "Esc";
            // 
            // sBtnZamknij
            // 
            this.sBtnZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnZamknij.Location = new System.Drawing.Point(423, 28);
            this.sBtnZamknij.LookAndFeel.SkinName = "RALSAVEL-Skin";
            this.sBtnZamknij.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnZamknij.Name = "sBtnZamknij";
            this.sBtnZamknij.Size = new System.Drawing.Size(75, 23);
            this.sBtnZamknij.TabIndex = 0;
            this.sBtnZamknij.Text = "Zamknij";
            this.sBtnZamknij.Click += new System.EventHandler(this.sBtnZamknij_Click);
            // 
            // panelDolnyKreska
            // 
            this.panelDolnyKreska.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDolnyKreska.BackColor = System.Drawing.Color.Gainsboro;
            this.panelDolnyKreska.ForeColor = System.Drawing.Color.Black;
            this.panelDolnyKreska.Location = new System.Drawing.Point(0, 0);
            this.panelDolnyKreska.Name = "panelDolnyKreska";
            this.panelDolnyKreska.Size = new System.Drawing.Size(600, 1);
            this.panelDolnyKreska.TabIndex = 51;
            // 
            // PrzypisanieSzablonow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 350);
            this.Controls.Add(this.panelDolny);
            this.Controls.Add(this.panelGorny);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrzypisanieSzablonow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Przypisanie szablonów";
            this.Load += new System.EventHandler(this.PrzypisanieSzablonow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGorny)).EndInit();
            this.panelGorny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdControlSzablony)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grViewSzablony)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDolny)).EndInit();
            this.panelDolny.ResumeLayout(false);
            this.panelDolny.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

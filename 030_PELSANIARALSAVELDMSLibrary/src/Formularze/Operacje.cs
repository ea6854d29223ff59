/*
 * Shows a read-only grid of logged operations for one group id, loaded when the form loads and
 * reloaded after each deletion. Each row action (showing details, choosing, deleting) first reads
 * the focused row's ID_SESJI through PobierzWybranyIdSesji and does nothing when that yields null
 * or an empty string. Keyboard shortcuts in ProcessCmdKey reach the same handlers by clicking the
 * buttons. After the form closes, a caller can read the chosen session id through
 * getWybraneIdSesji.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    public partial class Operacje : DevExpress.XtraEditors.XtraForm
    {
        #region Global
        /// <summary>
        /// Set only by sBtnWybierz_Click when the focused row has a non-empty id, so
        /// getWybraneIdSesji returns null otherwise.
        /// </summary>
        private string zwracaneIdSesji = null;
        private Klasy.Global glob = null;
        private string idGrupy = "";

        #endregion
        /// <summary>
        /// glob is passed to every stored-procedure call and to the details form, and idGrupy
        /// selects which log group WczytajOperacje loads.
        /// </summary>
        public Operacje(Klasy.Global glob, string idGrupy)
        {
            // The skin is registered before InitializeComponent so the controls that name
            // "RALSAVEL-Skin" in the designer find it already present when they are created.
            RejestrujSkorkeRalsavel();
            InitializeComponent();

            this.glob = glob;
            this.idGrupy = idGrupy;
        }
        #region Rejestracja skorki Ralsavel
        /// <summary>
        /// Being static and acting on SkinManager.Default and UserLookAndFeel.Default, this changes
        /// skinning for the whole process, not just this form, and may run again each time the form
        /// is constructed.
        /// </summary>
        public static void RejestrujSkorkeRalsavel()
        {
            System.Reflection.Assembly assembly = typeof(DevExpress.UserSkins.RALSAVELSkin).Assembly;

            BonusSkins.Register();
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultSettingsCompatibilityMode = DevExpress.XtraEditors.SettingsCompatibilityMode.Latest;

            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.RALSAVELSkin).Assembly);

            // If the name is still not found after the first registration, the skin list is
            // cleared and the assembly registered again, which also removes whatever
            // BonusSkins.Register added above.
            if (SkinManager.Default.Skins["RALSAVEL-Skin"] == null)
            {
                SkinManager.Default.Skins.Clear();
                SkinManager.Default.RegisterAssembly(assembly);
            }

            if (UserLookAndFeel.Default.SkinName != "RALSAVEL-Skin")
                UserLookAndFeel.Default.SkinName = "RALSAVEL-Skin";

            if (!SkinManager.AllowFormSkins)
                SkinManager.EnableFormSkins();

            if (!SkinManager.AllowMdiFormSkins)
                SkinManager.EnableMdiFormSkins();
        }

        #endregion

        private void Operacje_Load(object sender, EventArgs e)
        {
            WczytajOperacje();
        }
        /// <summary>
        /// With no usable focused id this returns silently; after confirmation the whole grid is
        /// reloaded from the log instead of dropping one row locally.
        /// </summary>
        private void UsunOperacje()
        {
            string idSesji = PobierzWybranyIdSesji();

            if (string.IsNullOrEmpty(idSesji))
                return;

            if (Utils.Pytanie("Czy chcesz usunąć wybraną pozycję?") == System.Windows.Forms.DialogResult.Yes)
            {
                ProceduryWbudowane.UsunOperacjeZLogu(this.glob, idSesji);
                WczytajOperacje();
            }
        }

        private void sBtnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void WczytajOperacje()
        {
            try
            {
                // The data source is replaced on every call; any exception here or in the option
                // setup below is caught and shown as a message, and the form stays open.
                grdControlOperacje.DataSource = ProceduryWbudowane.PobierzGrupeOperacjiZLogu(this.glob, this.idGrupy);

                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.ReadOnly = true;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).FocusRectStyle = DrawFocusRectStyle.CellFocus;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;


                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsBehavior.Editable = false;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsCustomization.AllowGroup = false;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsSelection.EnableAppearanceFocusedCell = false;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsView.ShowGroupPanel = false;
                (grdControlOperacje.MainView as DevExpress.XtraGrid.Views.Grid.GridView).OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedCell;

                this.grViewOperacje.RefreshData();

                // Must follow the data-source assignment because the button state depends on the
                // new row count.
                UstawAktywnoscPrzyciskow();
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Błąd wczytywania operacji. " + ex.Message);
            }
        }

        /// <summary>
        /// Pokaż is enabled only when there is at least one row, while Wybierz, Usuń and their key
        /// labels are always hidden and disabled here, whatever the row count.
        /// </summary>
        private void UstawAktywnoscPrzyciskow()
        {
            bool mozna = false;
            if (grdControlOperacje.MainView.RowCount > 0)
                mozna = true;

            sBtnPokaz.Enabled = mozna;

            bool widoczne = false;

            lbWybierz.Visible = widoczne;
            sBtnWybierz.Enabled = widoczne;
            sBtnWybierz.Visible = widoczne;

            lblDel.Visible = widoczne;
            sBtnUsun.Enabled = widoczne;
            sBtnUsun.Visible = widoczne;
        }

        /// <summary>
        /// On an empty grid the focused handle points at no data row and the lookup returns null; a
        /// DBNull id becomes an empty string through Convert.ToString, which callers reject just
        /// like null.
        /// </summary>
        private string PobierzWybranyIdSesji()
        {
            object obj = this.grViewOperacje.GetRowCellValue(this.grViewOperacje.FocusedRowHandle, "ID_SESJI");

            if (obj == null)
                return null;

            string idSesji = Convert.ToString(obj);

            return idSesji;
        }

        /// <summary>
        /// Returning true marks the key as handled so the grid never receives it; F1 is swallowed
        /// with no action, and Del is intercepted only while sBtnUsun is enabled, otherwise falling
        /// through to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                return true;
            }
            else if (keyData == (Keys.F2 | Keys.Shift))
            {
                sBtnPokaz.PerformClick();
                return true;
            }
            else if (keyData == Keys.Delete && sBtnUsun.Enabled)
            {
                sBtnUsun.PerformClick();
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                sBtnZamknij.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void sBtnPokaz_Click(object sender, EventArgs e)
        {
            PokazKomunikat();
        }
        /// <summary>
        /// Reached from both the Pokaż button (or Shift+F2) and a double click on the grid; the
        /// details form is modal and owned by this form.
        /// </summary>
        private void PokazKomunikat()
        {
            string idSesji = PobierzWybranyIdSesji();

            if (string.IsNullOrEmpty(idSesji))
                return;

            OperacjaSzczegoly form = new OperacjaSzczegoly(this.glob, idSesji);
            form.ShowDialog(this);
        }

        /// <summary>
        /// The form closes even when no id is found, and in that case DialogResult is not set to OK
        /// and zwracaneIdSesji keeps its previous value.
        /// </summary>
        private void sBtnWybierz_Click(object sender, EventArgs e)
        {
            string idSesji = PobierzWybranyIdSesji();

            if (!string.IsNullOrEmpty(idSesji))
            {
                this.zwracaneIdSesji = idSesji;

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            this.Close();
        }

        public string getWybraneIdSesji()
        {
            return this.zwracaneIdSesji;
        }

        private void sBtnUsun_Click(object sender, EventArgs e)
        {
            UsunOperacje();
        }

        private void grdControlOperacje_DoubleClick(object sender, EventArgs e)
        {
            PokazKomunikat();
        }
    }
}

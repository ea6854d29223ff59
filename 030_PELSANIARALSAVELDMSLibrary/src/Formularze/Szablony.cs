/*
 * Shows a list of e-mail templates in a read-only grid and works in one of two modes chosen by the
 * constructor: mode 0 picks a template and returns its ID to the caller, and any other mode lets
 * the user add, edit, duplicate and delete templates. Toolbar buttons, keyboard shortcuts and grid
 * double-click all lead to the same private actions. These actions read the focused row's ID
 * through PodajDajIdSzablonu, call the database procedures or the editor form, and on success
 * reload the list through WczytajSzablony. That reload also recomputes which buttons are enabled.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    public partial class Szablony : DevExpress.XtraEditors.XtraForm
    {
        private PELSANIA.RALSAVEL.DMS.Library.Klasy.Global glob = null;        
        /// <summary>
        /// Stays 0 until sBtnWybierz_Click reads the focused row, so the caller should read it only
        /// after an OK dialog result.
        /// </summary>
        public int idWybranegoSzablonu = 0;   // np. dla przycisku Select użytkownik może sprawdzić ID, jakie kliknął, bez dodatkowego zapytania dp bazy

        /// <summary>
        /// Only 0 is tested; every other value falls into the management branches of
        /// UstawAktywnoscPrzyciskow and the double-click handler.
        /// </summary>
        private int _tryb = 0;  // 0 - lista do wyboru itp.  1 - zarządzanie szablonami (dodawanie, edytowanie, usuwanie)...

        /// <summary>
        /// Only stores the context and mode; the grid is filled later by the Load handler, so the
        /// form shows no data before it is loaded.
        /// </summary>
        public Szablony(PELSANIA.RALSAVEL.DMS.Library.Klasy.Global glob, int tryb)
        {
            InitializeComponent();
            this.glob = glob;
            _tryb = tryb;
        }

        private void sBtnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }        

        private void sBtnDodaj_Click(object sender, EventArgs e)
        {
            DodajSzablon();
        }

        private void DodajSzablon()
        {
            // EdytorSzablonow(glob, 0) oznacza DODAWANIE NOWEGO SZABLONU W EDYTORZE
            EdytorSzablonow edytor = new EdytorSzablonow(glob, 0);
            if (edytor.ShowDialog() == DialogResult.OK)
            {
                WczytajSzablony();
            }
        }

        /// <summary>
        /// Asks for confirmation before reading the focused ID, and reloads the list only when the
        /// delete procedure reports success.
        /// </summary>
        private void UsunSzablon()
        {
            int idSzablonu = 0;

            if (PELSANIA.RALSAVEL.DMS.Library.Klasy.Utils.Pytanie("Skasowanie szablonu spowoduje jego odłączenie od aktualnie przypiętych operacji.\r\nCzy chcesz usunąć wybrany szablon?") == DialogResult.Yes)
            {
                idSzablonu = PodajDajIdSzablonu();
                if (idSzablonu > 0)
                {
                    if (PELSANIA.RALSAVEL.DMS.Library.Klasy.ProceduryWbudowane.UsunSzablon(glob, idSzablonu))
                    {
                        WczytajSzablony();
                    }
                }
            }
        }

        private void PowielSzablon()
        {
            // The row handle is remembered before the reload because rebinding the data source
            // moves focus; it is restored by position, so the same index is focused even if the
            // row order changed.
            int currentRow = grViewSzablony.FocusedRowHandle;

            int idSzablonu = 0;
            idSzablonu = PodajDajIdSzablonu();
            if (idSzablonu > 0)
            {
                if (PELSANIA.RALSAVEL.DMS.Library.Klasy.ProceduryWbudowane.PowielSzablon(glob, idSzablonu))
                {
                    WczytajSzablony();
                }
            }

            // int.MinValue is the grid's handle for no focused row, so nothing is restored when
            // the list had no focus.
            if (currentRow != int.MinValue)
            {
                grViewSzablony.FocusedRowHandle = currentRow;
                grViewSzablony.SelectRow(currentRow);
            }
        }

        private void EdytujSzablon()
        {
            int currentRow = grViewSzablony.FocusedRowHandle;

            // EdytorSzablonow(glob, PodajDajIdSzablonu()), DRUGI PARAMETR OZNACZA EDYCJĘ SZABLONU
            EdytorSzablonow edytor = new EdytorSzablonow(glob, PodajDajIdSzablonu());
            if (edytor.ShowDialog() == DialogResult.OK)
            {
                WczytajSzablony();
            }

            if (currentRow != int.MinValue)
            {
                grViewSzablony.FocusedRowHandle = currentRow;
                grViewSzablony.SelectRow(currentRow);
            }
        }

        /// <summary>
        /// The data source is replaced on every call, which is why the view options are reapplied
        /// here and not only once in the designer.
        /// </summary>
        private void WczytajSzablony()
        {
            grdControlSzablony.DataSource = PELSANIA.RALSAVEL.DMS.Library.Klasy.ProceduryWbudowane.PobierzListeSzablonow(glob);

            (grdControlSzablony.MainView as GridView).OptionsBehavior.ReadOnly = true;
            (grdControlSzablony.MainView as GridView).FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            (grdControlSzablony.MainView as GridView).OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            (grdControlSzablony.MainView as GridView).OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            (grdControlSzablony.MainView as GridView).OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            (grdControlSzablony.MainView as GridView).OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            (grdControlSzablony.MainView as GridView).OptionsBehavior.Editable = false;
            (grdControlSzablony.MainView as GridView).OptionsCustomization.AllowGroup = false;
            (grdControlSzablony.MainView as GridView).OptionsSelection.EnableAppearanceFocusedCell = false;
            (grdControlSzablony.MainView as GridView).OptionsView.ShowGroupPanel = false;
            (grdControlSzablony.MainView as GridView).OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            grViewSzablony.RefreshData();

            // Must run after the rebind, because button states depend on the new row count, e.g.
            // deleting the last template disables edit, delete and duplicate.
            UstawAktywnoscPrzyciskow();
        }

        private void UstawAktywnoscPrzyciskow()
        {
            // In choice mode every editing button is disabled; with rows present sBtnWybierz is
            // left untouched, so it keeps its current enabled state.
            if (_tryb == 0)  // WYBÓR SZABLONU DO FORMULARZA
            {
                if (grdControlSzablony.MainView.RowCount == 0)
                {
                    sBtnPopraw.Enabled = false;
                    sBtnUsun.Enabled = false;
                    sBtnWybierz.Enabled = false;
                    sbtnPowiel.Enabled = false;
                    sBtnDodaj.Enabled = false;
                }
                else
                {
                    sBtnPopraw.Enabled = false;
                    sBtnUsun.Enabled = false;
                    sbtnPowiel.Enabled = false;
                    sBtnDodaj.Enabled = false;
                }
            }
            else   // EDYCJA SZABLONÓW
            {
                // sBtnDodaj is not touched when the list is empty, so a template can still be
                // added to an empty list.
                if (grdControlSzablony.MainView.RowCount == 0)
                {
                    sBtnPopraw.Enabled = false;
                    sBtnUsun.Enabled = false;
                    sBtnWybierz.Enabled = false;
                    sbtnPowiel.Enabled = false;
                }
                else
                {
                    sBtnPopraw.Enabled = true;
                    sBtnUsun.Enabled = true;
                    sBtnWybierz.Enabled = false;
                    sbtnPowiel.Enabled = true;
                    sBtnDodaj.Enabled = true;
                }
            }
        }

        private int PodajDajIdSzablonu()
        {
            int idSzablonu = 0;

            // With no focused row the cell value is null and Convert.ToInt32 turns it into 0,
            // which callers treat as no selection.
            idSzablonu = Convert.ToInt32(grViewSzablony.GetRowCellValue(grViewSzablony.FocusedRowHandle, "ID_SZABLONU"));

            return idSzablonu;
        }

        /// <summary>
        /// Runs before the focused control sees the key, so shortcuts work even while the grid has
        /// focus; returning true stops further handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1 is consumed with no action, so it never reaches the base form.
            if (keyData == Keys.F1)
            {
                return true;
            }
            else if ((keyData == Keys.Insert) && (sBtnDodaj.Enabled))
            {
                DodajSzablon();

                return true;
            }
            else if ((keyData == Keys.F2) && (sBtnPopraw.Enabled))
            {
                EdytujSzablon();

                return true;
            }
            else if ((keyData == Keys.Delete) && (sBtnUsun.Enabled))
            {
                sBtnUsun.PerformClick();

                return true;
            }
            else if ((keyData == Keys.Enter) && (sBtnWybierz.Enabled))
            {
                sBtnWybierz.PerformClick();

                return true;
            }
            else if (keyData == Keys.Escape)
            {
                sBtnZamknij.PerformClick();

                return true;
            }
            else if (keyData == Keys.F5)
            {
                WczytajSzablony();

                return true;
            }
            else if ((keyData == (Keys.Shift | Keys.Insert)) && (sbtnPowiel.Enabled))
            {
                PowielSzablon();

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void sBtnWybierz_Click(object sender, EventArgs e)
        {
            idWybranegoSzablonu = PodajDajIdSzablonu();

            // An ID of 0 means no row was focused; then DialogResult is not set to OK and the
            // caller sees a non-OK result from Close.
            if (idWybranegoSzablonu > 0)    // ZABEZPIECZENIE
            {
                this.DialogResult = DialogResult.OK;
            }

            this.Close();
        }

        private void Szablony_Load(object sender, EventArgs e)
        {
            WczytajSzablony();
        }

        private void sBtnUsun_Click(object sender, EventArgs e)
        {
            UsunSzablon();
        }

        private void sbtnPowiel_Click(object sender, EventArgs e)
        {
            PowielSzablon();
        }

        private void sBtnPopraw_Click(object sender, EventArgs e)
        {
            EdytujSzablon();
        }

        /// <summary>
        /// Double-click chooses by mode: it selects in choice mode and opens the editor in
        /// management mode, going through the buttons' click handlers.
        /// </summary>
        private void grdControlSzablony_DoubleClick(object sender, EventArgs e)
        {
            if (_tryb == 0)   // TRYB WYBORU SZABLONU
            {
                sBtnWybierz.PerformClick();
            }
            else
            {
                sBtnPopraw.PerformClick();
            }
        }
    }
}

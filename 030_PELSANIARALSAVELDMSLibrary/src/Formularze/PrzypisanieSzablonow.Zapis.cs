using System;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    public partial class PrzypisanieSzablonow
    {
        // Zapisuje szablon wybrany dla operacji z bieżącego wiersza; "<Wybierz szablon>" (0) usuwa przypisanie.
        private void repositoryItemLookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            object id = ((DevExpress.XtraEditors.BaseEdit)sender).EditValue;
            int idSzablonu = (id == null || id == DBNull.Value) ? 0 : Convert.ToInt32(id);
            ProceduryWbudowane.PrzypiszSzablonOperacji(glob, PodajKodOperacji(), idSzablonu);
        }
    }
}

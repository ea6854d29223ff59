using System;
using System.Linq;
using DevExpress.Xpo;

namespace AlmeVik
{
    /// <summary>
    /// The WAPRO Update configuration read from WAPRO_UPDATE (table WAPRO_KONFIGURACJA).
    /// </summary>
    public static class Konfiguracja
    {
        private static UnitOfWork sesja;

        public static WAPRO_UPDATE.WAPRO_KONFIGURACJA rekord { get; private set; }

        /// <summary>
        /// Configuration last read from the update service (a WaproUpdateMain.WU_configuration), kept
        /// here for the configuration windows.
        /// </summary>
        public static object konfiguracja_ws { get; set; }

        /// <summary>
        /// Reads the configuration row; when the table is empty a new row is prepared and written by
        /// zapisz. Errors are thrown when rzuc_wyjatek is set, otherwise shown.
        /// </summary>
        public static void pobierz(bool rzuc_wyjatek)
        {
            try
            {
                sesja?.Dispose();
                sesja = Polaczenie.nowa_sesja();
                rekord = new XPCollection<WAPRO_UPDATE.WAPRO_KONFIGURACJA>(sesja).OrderBy(k => k.ID).FirstOrDefault()
                    ?? new WAPRO_UPDATE.WAPRO_KONFIGURACJA(sesja);
            }
            catch (Exception ex)
            {
                if (rzuc_wyjatek) throw;
                Informacja.Pokaz("Wystąpił błąd podczas pobierania konfiguracji!\r\n" + ex.Message, Informacja.Typy.e);
            }
        }

        public static void zapisz()
        {
            rekord.Save();
            sesja.CommitTransaction();
        }
    }
}

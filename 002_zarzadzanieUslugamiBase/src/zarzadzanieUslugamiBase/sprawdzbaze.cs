using System;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Check of the WAPRO_UPDATE database made before each connection to it; its tables and procedures
    /// ship as the part's SQL scripts. wersja_info is the library version written to the run history and host rows.
    /// </summary>
    public static class sprawdzbaze
    {
        public static string wersja_info { get { return typeof(sprawdzbaze).Assembly.GetName().Version.ToString(); } }

        public static void sprawdz(string _serwer, bool _uwierzytelnianieWind)
        {
            if (!Data.czyBazaIstnieje(_serwer, _uwierzytelnianieWind, "WAPRO_UPDATE"))
                throw new Exception("Nie znaleziono bazy WAPRO_UPDATE na serwerze " + _serwer);
        }
    }
}

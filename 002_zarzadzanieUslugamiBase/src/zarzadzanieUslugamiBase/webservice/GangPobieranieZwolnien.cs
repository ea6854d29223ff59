using System;

namespace zarzadzanieUslugamiBase.webservice
{
    /// <summary>
    /// The WS step "gang_webservice": downloads the sick-leave report into the WAPRO Gang database.
    /// The web-service client it calls is not in the tree, so the step fails with this message.
    /// </summary>
    public static class GangPobieranieZwolnien
    {
        public static void Poobierzraport(string _conn, int _id_firmy)
        {
            throw new NotSupportedException("Klient usługi pobierania zwolnień lekarskich nie jest dostępny w tej instalacji (firma " + _id_firmy + ").");
        }
    }
}

using System;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ServerNet
{
    /// <summary>
    /// Parametry połączenia z serwerem pocztowym w postaci tekstowej, jak w konfiguracji konta:
    /// security "ssl"/"tls"/"brak", authentication np. "auto", "plain", "oauth20".
    /// </summary>
    [Serializable]
    public class AuthParams
    {
        public string serverName = "";
        public int port = 0;
        public string security = "";
        public string authentication = "";
        public string login = "";
        public string password = "";
        // Gotowy ciąg XOAUTH2; gdy ustawiony, login i hasło nie są wysyłane.
        public string token = null;

        public AuthParams(string serverName, int? port, string security, string authentication, string login, string password)
        {
            this.serverName = serverName;
            this.port = port ?? 0;
            this.security = security;
            this.authentication = authentication;
            this.login = login;
            this.password = password;
        }

        // Opis połączenia do komunikatów błędów (bez hasła i tokenu).
        public string getInformation()
        {
            return "Serwer: " + serverName + ":" + port.ToString() + ", zabezpieczenie: " + security + ", autoryzacja: " + authentication + ", login: " + login + ".";
        }
    }
}

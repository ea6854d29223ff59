using System;
using System.Data.SqlClient;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace AlmeVik
{
    /// <summary>
    /// The connection of a WAPRO Update program to the WAPRO_UPDATE database on the chosen SQL
    /// server, with the Windows (integrated) login of the user, or with the SQL login set in the
    /// environment (WAPRO_UPDATE_SQL_LOGIN, WAPRO_UPDATE_SQL_PASSWORD) where there is no Windows login.
    /// </summary>
    public static class Polaczenie
    {
        public const string bazaWU = "WAPRO_UPDATE";

        /// <summary>Program name, sent to the server as the application name and shown in messages.</summary>
        public static string nazwaAplikacji { get; set; } = "WAPRO Update";
        /// <summary>SQL server holding WAPRO_UPDATE, as given to inicjuj_polaczenie.</summary>
        public static string serwerWU { get; set; } = "";
        /// <summary>The WAPRO program database the update concerns (empty in the configuration program).</summary>
        public static string bazaWAPRO { get; set; } = "";
        /// <summary>Sends update-service requests to the test environment instead of production.</summary>
        public static bool srodowiskoTestowe { get; set; } = false;

        public static string uzytkownik { get; set; } = Environment.GetEnvironmentVariable("WAPRO_UPDATE_SQL_LOGIN");
        public static string haslo { get; set; } = Environment.GetEnvironmentVariable("WAPRO_UPDATE_SQL_PASSWORD");

        public static IDataLayer warstwa { get; private set; }

        /// <summary>
        /// Connection string to WAPRO_UPDATE on the server; integrated login unless a SQL login is given.
        /// </summary>
        public static string zwroc_polaczenie(string serwer, string uzytkownik = null, string haslo = null)
        {
            var csb = new SqlConnectionStringBuilder();
            csb.DataSource = serwer;
            csb.InitialCatalog = bazaWU;
            csb.ApplicationName = nazwaAplikacji;
            if (string.IsNullOrEmpty(uzytkownik)) csb.IntegratedSecurity = true;
            else
            {
                csb.UserID = uzytkownik;
                csb.Password = haslo ?? "";
            }
            return csb.ConnectionString;
        }

        public static void inicjuj_polaczenie(string serwer)
        {
            var conn = new SqlConnection(zwroc_polaczenie(serwer, uzytkownik, haslo));
            // Opened here so a wrong server name or missing rights fail at once, not on first read.
            conn.Open();
            serwerWU = serwer;
            warstwa = XpoDefault.GetDataLayer(conn, AutoCreateOption.SchemaAlreadyExists);
        }

        public static UnitOfWork nowa_sesja()
        {
            return new UnitOfWork(warstwa);
        }
    }
}

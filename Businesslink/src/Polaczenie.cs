/*
 * Holds the connection to the company SQL Server database together with the licence, owner,
 * administrator, tenant and structure-version state, all kept in public fields. The constructor
 * builds the connection string once, using Windows authentication when no login is given. Each
 * query helper opens the connection, builds a command from name/value pairs, runs it and closes
 * the connection in a finally block. A helper therefore closes the connection on return even when
 * the caller opened it first. The static readers turn DBNull into "", 0, false or
 * DateTime.MinValue, and pobierzWersjeStruktur uses Wartosc to compare the database's structure
 * version with the module's.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace WAPROBusinesslink
{
    /// <summary>
    /// Connection to the company database and the state of the e-service tenant: the data the ERP put into the buffer
    /// (program licence, owner, leaseholder, administrator) and the tenant stored after the last exchange with the service.
    /// </summary>
    public partial class Polaczenie
    {
        /// <summary>Version of the database structures this module works with.</summary>
        public const int WERSJA_STRUKTUR = 1;

        /// <summary>
        /// Alias members share the values of the main members, so FK, fakir and Fakir are the same
        /// value. A cast from a code with no member, such as 8, still succeeds and yields an
        /// unnamed value.
        /// </summary>
        public enum programy { Fakir = 1, Kaper = 2, Mag = 3, Best = 4, Gang = 5, Analizy = 6, Mobile = 7, Aukcje = 9, JPK = 10, Fakturka = 11, PPK = 14,
            fakir = Fakir, kaper = Kaper, mag = Mag, fakturkagotowka = Fakturka, FK = Fakir, FKir = Kaper, ERP = Mag, ERP_PLUS = Fakturka, WAPROERP = Mag, ABSKLIENCI = Fakturka }
        /// <summary>
        /// Aliases share values here too: start and nieskonfigurowana are both 0, and wygasl and
        /// expiry are both 4.
        /// </summary>
        public enum statusy_uslugi { start = 0, nieskonfigurowana = start, w_trakcie_okresu_probnego = 1, aktywowany = w_trakcie_okresu_probnego,
            usunieto_probne = 2, wyjasnienie = usunieto_probne, aktywny = 3, wygasl = 4, expiry = wygasl, musirozpoczacspecyfikacje_klient = 5, musirozpoczacspecyfikacje_maniak = 6 }
        public enum oddzial_typ { Centrala = 0, Oddzial = 1 }

        /// <summary>
        /// Created once by the constructor and reused by every query; only otworz and zamknij
        /// change its state.
        /// </summary>
        public SqlConnection cn;
        public string serwer, baza, login, haslo;
        public bool encrypt, trustCert, BC;
        /// <summary>
        /// id_bufora and id_pracownika stay 0 unless the longer constructor is used.
        /// </summary>
        public int id_firmy, prg_kod, id_bufora, id_pracownika;

        public programy aplikacja_prgkod;
        /// <summary>
        /// These string fields start as "" rather than null, so they can be read before anything
        /// fills them.
        /// </summary>
        public string aplikacja_numer_licencji = "", aplikacja_wariant = "", aplikacja_wersja = "", aplikacja_zakladajaca_numer_licencji = "";
        public string wlasciciel_nazwa = "", wlasciciel_nazwa_pelna = "", wlasciciel_nip = "", dzierzawca_nazwa = "", dzierzawca_nazwa_pelna = "", dzierzawca_nip = "", partnera_nip = "";
        public string admin_imie = "", admin_nazwisko = "", admin_email = "", admin_imiebl = "", admin_nazwiskobl = "", admin_emailbl = "";
        public string kod_uslugi = "businesslink";
        public statusy_uslugi status_uslugi = statusy_uslugi.start;
        public bool okres_probny, tryb_testowyBL, wersja_biuro, wlacz_businessbank;
        public string usluga_numer_licencji = "", usluga_licencja_wariant = "", usluga_licencja_pakiet = "";
        public DateTime usluga_licencja_data_waznosci;
        public List<Licencja> dostepne_licencje = new List<Licencja>();
        public bool jest_tenant, jest_licencja;
        public string tenant_id = "";
        public oddzial_typ oddzial = oddzial_typ.Centrala;
        public string id_wewnetrzne = "", id_wewnetrzne_cloud = "", nip_wewnetrzny = "";
        public int tryb_jst;
        /// <summary>
        /// Unlike the other string fields, these have no initializer and start as null.
        /// </summary>
        public string zmianawariantu, zmianapakietu, zmiananumeru, zmianadaty;
        public bool blokada_api;
        public DateTime data_blokady_api;
        public string powod_blokady_api = "";
        /// <summary>
        /// wersja_strukturBL stays 0 until pobierzWersjeStruktur runs.
        /// </summary>
        public int wersja_strukturBL, wersja_strukturBLAkt = WERSJA_STRUKTUR;
        /// <summary>
        /// Starts true, so the versions count as matching before they are checked; the block flag
        /// starts false.
        /// </summary>
        public bool wersja_strukturBLSPR = true, wersja_strukturBLSPR_blokuj;
        public int bl_pobieranie_dokumentow_wlasnych, bc_dokumenty_przychodzace;
        public bool czy_blad_zapytania;
        public string blad_zapytania = "";

        public Polaczenie(string _serwer, string _baza, int _id_firmy, string _login, string _haslo, bool _encrypt, bool _trustCert, int _prg_kod)
        {
            serwer = _serwer; baza = _baza; id_firmy = _id_firmy; login = _login; haslo = _haslo;
            // The cast is not checked, so any int is accepted into aplikacja_prgkod.
            encrypt = _encrypt; trustCert = _trustCert; prg_kod = _prg_kod; aplikacja_prgkod = (programy)_prg_kod;
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            sb.DataSource = serwer;
            sb.InitialCatalog = baza;
            // A null or empty login selects integrated security, and haslo is then ignored.
            if (String.IsNullOrEmpty(login))
                sb.IntegratedSecurity = true;
            else
            {
                sb.UserID = login;
                sb.Password = haslo;
            }
            sb.Encrypt = encrypt;
            sb.TrustServerCertificate = trustCert;
            sb.ApplicationName = "WAPROBusinesslink";
            cn = new SqlConnection(sb.ConnectionString);
        }

        /// <summary>
        /// Delegates the connection setup to the first constructor, then stores the buffer,
        /// employee and BC values.
        /// </summary>
        public Polaczenie(string _serwer, string _baza, int _id_bufora, int _id_firmy, int _id_pracownika, int _prg_kod, bool _bc, string _login, string _haslo, bool _encrypt, bool _trustCert)
            : this(_serwer, _baza, _id_firmy, _login, _haslo, _encrypt, _trustCert, _prg_kod)
        {
            id_bufora = _id_bufora; id_pracownika = _id_pracownika; BC = _bc;
        }

        public void otworz()
        {
            // Opening only when not already open lets a helper run while the caller holds the
            // connection open.
            if (cn.State != ConnectionState.Open)
                cn.Open();
        }

        public void zamknij()
        {
            // Closing only when not closed makes repeated calls harmless.
            if (cn.State != ConnectionState.Closed)
                cn.Close();
        }

        SqlCommand Polecenie(string sql, params object[] nazwyWartosci)
        {
            SqlCommand cmd = new SqlCommand(sql, cn);
            // Arguments are read in name/value pairs, and a trailing name without a value is
            // skipped. With ("@A", 1, "@B"), i=0 adds @A, then 2+1<3 fails and @B is dropped. A
            // null value is sent as DBNull.Value, which is SQL NULL.
            for (int i = 0; i + 1 < nazwyWartosci.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nazwyWartosci[i], nazwyWartosci[i + 1] ?? DBNull.Value);
            return cmd;
        }

        internal int Wykonaj(string sql, params object[] nazwyWartosci)
        {
            otworz();
            // The finally block closes the connection even when the command throws.
            try { using (SqlCommand cmd = Polecenie(sql, nazwyWartosci)) return cmd.ExecuteNonQuery(); }
            finally { zamknij(); }
        }

        internal object Wartosc(string sql, params object[] nazwyWartosci)
        {
            otworz();
            // ExecuteScalar returns null when there are no rows and DBNull for a NULL first
            // column; both reach the caller as null.
            try { using (SqlCommand cmd = Polecenie(sql, nazwyWartosci)) { object o = cmd.ExecuteScalar(); return o == DBNull.Value ? null : o; } }
            finally { zamknij(); }
        }

        /// <summary>Runs a query and hands each row to czytaj.</summary>
        internal void Czytaj(string sql, Action<SqlDataReader> czytaj, params object[] nazwyWartosci)
        {
            otworz();
            try
            {
                // The reader is disposed before finally closes the connection, so the callback
                // must not keep the reader after it returns.
                using (SqlCommand cmd = Polecenie(sql, nazwyWartosci))
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        czytaj(r);
            }
            finally { zamknij(); }
        }

        /// <summary>
        /// A NULL column reads as "", 0, false or DateTime.MinValue rather than throwing.
        /// </summary>
        internal static string Tekst(SqlDataReader r, string kolumna) { object o = r[kolumna]; return o == DBNull.Value ? "" : Convert.ToString(o); }
        internal static int Liczba(SqlDataReader r, string kolumna) { object o = r[kolumna]; return o == DBNull.Value ? 0 : Convert.ToInt32(o); }
        internal static bool Flaga(SqlDataReader r, string kolumna) { object o = r[kolumna]; return o != DBNull.Value && Convert.ToBoolean(o); }
        internal static DateTime Data(SqlDataReader r, string kolumna) { object o = r[kolumna]; return o == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(o); }

        /// <summary>Reads the structure version of the database and compares it with the module's.</summary>
        public void pobierzWersjeStruktur()
        {
            // max over no matching rows yields NULL, which Wartosc returns as null and the next
            // line turns into 0.
            object w = Wartosc("select max(WERSJA) from WAPROERP_PELSANIA_Uslugi_WersjaStruktur where KOD_USLUGI = @KOD_USLUGI", "@KOD_USLUGI", kod_uslugi);
            wersja_strukturBL = w == null ? 0 : Convert.ToInt32(w);
            wersja_strukturBLAkt = WERSJA_STRUKTUR;
            // For example, with database version 2 and module version 1, SPR is false and blokuj
            // is true; with database version 0, both are false.
            wersja_strukturBLSPR = wersja_strukturBL == wersja_strukturBLAkt;
            wersja_strukturBLSPR_blokuj = wersja_strukturBL > wersja_strukturBLAkt;
        }
    }
}

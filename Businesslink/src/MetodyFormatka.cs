/*
 * Wraps each request the configuration windows make. Service calls go through Wyslij or Lista with
 * a path and data built by D, and replies are copied into the given Polaczenie; some of that data
 * is persisted through ZapiszDzierzawce. The database part reads history, KSeF errors, work modes
 * and employees through Polaczenie.Czytaj, numbering each row for striping as it is added. Service
 * errors surface as exceptions from Wyslij; for the two tenant methods they surface inside the
 * returned Task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using static WAPROBusinesslink.Chmura;

namespace WAPROBusinesslink
{
    /// <summary>
    /// What the configuration windows ask of the service (tenant, licences, KSeF tokens and certificates, users,
    /// contacts, parameters, statistics) and of the company database (history, KSeF errors, work modes, employees).
    /// </summary>
    public static class MetodyFormatka
    {
        /// <summary>The service is reached over TLS 1.2.</summary>
        public static void ustawparametrypodpisu()
        {
            // The flag is added with |=, so protocols that are already enabled stay enabled.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        #region Dzierżawca

        /// <summary>
        /// Fetches the tenant and the licences the service offers for this leaseholder, and notes what changed
        /// against the stored tenant.
        /// </summary>
        public static Task pobierzDaneTenanta(Polaczenie p)
        {
            // Runs on the thread pool. An exception from Wyslij faults the returned Task and
            // reaches the caller when it awaits or waits on it.
            return Task.Run(() =>
            {
                Dictionary<string, object> w = Wyslij(p, "tenant/pobierz", D("oddzial", (int)p.oddzial));
                // Licences are replaced on each fetch. A reply without the key leaves an empty
                // list, and uzupelnijLicencjeUslugi then keeps only a number.
                p.dostepne_licencje = w.ContainsKey("licencje") ? NaListe<Licencja>(w["licencje"]) : new List<Licencja>();
                p.jest_tenant = B(w, "jest_tenant");
                p.jest_licencja = B(w, "jest_licencja");
                // Change notes are cleared each time, so a null note means there is nothing to
                // report for that field.
                p.zmianawariantu = p.zmianapakietu = p.zmiananumeru = p.zmianadaty = null;
                // Without a tenant, the local tenant fields stay as loaded from the database.
                if (!p.jest_tenant)
                    return;
                p.tenant_id = S(w, "tenant_id");
                p.aplikacja_zakladajaca_numer_licencji = S(w, "zakladajaca_numer_licencji");
                p.id_wewnetrzne_cloud = S(w, "id_wewnetrzne");
                p.status_uslugi = (Polaczenie.statusy_uslugi)I(w, "status");
                p.okres_probny = B(w, "okres_probny");
                p.blokada_api = B(w, "blokada_api");
                p.data_blokady_api = T(w, "data_blokady_api");
                p.powod_blokady_api = S(w, "powod_blokady_api");
                // Without a licence, the stored licence fields are neither compared nor
                // overwritten.
                if (!p.jest_licencja)
                    return;
                string wariant = S(w, "wariant"), pakiet = S(w, "pakiet"), numer = S(w, "numer_licencji");
                DateTime data = T(w, "data_waznosci");
                // A note is made only when a value was known before and differs. For example, a
                // stored variant A against a reply B gives "Wariant: A -> B". An empty stored
                // value gives no note.
                if (p.usluga_licencja_wariant != "" && wariant != p.usluga_licencja_wariant) p.zmianawariantu = "Wariant: " + p.usluga_licencja_wariant + " -> " + wariant;
                if (p.usluga_licencja_pakiet != "" && pakiet != p.usluga_licencja_pakiet) p.zmianapakietu = "Pakiet: " + p.usluga_licencja_pakiet + " -> " + pakiet;
                if (p.usluga_numer_licencji != "" && numer != p.usluga_numer_licencji) p.zmiananumeru = "Numer licencji: " + p.usluga_numer_licencji + " -> " + numer;
                // Dates are compared by day only, and DateTime.MinValue stands for no stored date.
                if (p.usluga_licencja_data_waznosci != DateTime.MinValue && data.Date != p.usluga_licencja_data_waznosci.Date) p.zmianadaty = "Data ważności: " + p.usluga_licencja_data_waznosci.ToShortDateString() + " -> " + data.ToShortDateString();
                // Overwritten only after the comparisons above, which need the old values.
                p.usluga_numer_licencji = numer; p.usluga_licencja_wariant = wariant; p.usluga_licencja_pakiet = pakiet; p.usluga_licencja_data_waznosci = data;
            });
        }

        /// <summary>
        /// Same conversion as Lista, but kolor is not numbered.
        /// </summary>
        static List<T> NaListe<T>(object lista) { return new System.Web.Script.Serialization.JavaScriptSerializer().ConvertToType<List<T>>(lista); }

        /// <summary>Creates or updates the tenant in the service and stores what the service answered.</summary>
        public static Task AktualizacjaTenanta(Polaczenie p)
        {
            return Task.Run(() =>
            {
                // Sends the full names, the admin and partner details set by uzupelnijbufor, and
                // the version read from the buffer.
                Dictionary<string, object> w = Wyslij(p, "tenant/aktualizuj", D(
                    "wlasciciel_nazwa", p.wlasciciel_nazwa_pelna, "wlasciciel_nip", p.wlasciciel_nip, "dzierzawca_nazwa", p.dzierzawca_nazwa_pelna,
                    "admin_imie", p.admin_imie, "admin_nazwisko", p.admin_nazwisko, "admin_email", p.admin_email, "partner_nip", p.partnera_nip,
                    "nip_wewnetrzny", p.nip_wewnetrzny, "oddzial", (int)p.oddzial, "tryb_jst", p.tryb_jst, "wersja", p.aplikacja_wersja));
                p.tenant_id = S(w, "tenant_id");
                p.status_uslugi = (Polaczenie.statusy_uslugi)I(w, "status");
                // jest_tenant follows from a non-empty tenant_id in the reply, not from a flag.
                p.jest_tenant = p.tenant_id != "";
                // Persists the reply together with the current licence fields; a date of
                // DateTime.MinValue is passed as null instead.
                p.ZapiszDzierzawce("TENANT_ID", p.tenant_id, "STATUS", (int)p.status_uslugi, "ZAKLADAJACA_NUMER_LICENCJI", S(w, "zakladajaca_numer_licencji"),
                    "NUMER_LICENCJI_APLIKACJI", p.aplikacja_numer_licencji, "USLUGA_NUMER_LICENCJI", p.usluga_numer_licencji, "USLUGA_WARIANT", p.usluga_licencja_wariant,
                    "USLUGA_PAKIET", p.usluga_licencja_pakiet, "USLUGA_DATA_WAZNOSCI", p.usluga_licencja_data_waznosci == DateTime.MinValue ? (object)null : p.usluga_licencja_data_waznosci,
                    "OKRES_PROBNY", p.okres_probny, "ID_WEWNETRZNE", p.id_wewnetrzne, "ADMIN_IMIE", p.admin_imie, "ADMIN_NAZWISKO", p.admin_nazwisko, "ADMIN_EMAIL", p.admin_email);
                // After the save, the cloud id is set to the local id that was sent.
                p.id_wewnetrzne_cloud = p.id_wewnetrzne;
            });
        }

        public static bool sprawdzDzierzawceNaSerwerze(Polaczenie p, string _tenant_id)
        {
            // A reply without jest counts as no tenant.
            return B(Wyslij(p, "tenant/dzierzawca", D("tenant_id", _tenant_id)), "jest");
        }

        /// <summary>Refreshes the status of the service and its licence.</summary>
        public static void sprawdzStatusChmura(Polaczenie p)
        {
            Dictionary<string, object> w = Wyslij(p, "tenant/status");
            p.status_uslugi = (Polaczenie.statusy_uslugi)I(w, "status");
            // Written at once, so the next zaladuj starts from the refreshed status.
            p.ZapiszDzierzawce("STATUS", (int)p.status_uslugi);
        }

        public static void dodajInfoODzierzawcy(Polaczenie p)
        {
            Wyslij(p, "tenant/info", D("dzierzawca_nazwa", p.dzierzawca_nazwa_pelna, "wlasciciel_nazwa", p.wlasciciel_nazwa_pelna, "wersja", p.aplikacja_wersja));
        }

        #endregion

        #region Tokeny i certyfikaty KSeF

        public static void nadajTokenCertyfikatChmura(Polaczenie p, Konfiguracja k, int _rodzaj_ident, string _nip, string _id_wewnetrzne, int _odbieranie, int _wysylanie,
            int _id_uzytkownika, int _id_firmy, bool _offline, bool _glowny)
        {
            // The certificate flag is taken from k at call time, so it reflects the last pobierz
            // or ustawtokenceryfikat on that object.
            Wyslij(p, "ksef/nadaj", D("certyfikat", k.certyfikatKSeF, "rodzaj_ident", _rodzaj_ident, "nip_firmy", _nip, "id_wewnetrzne_firmy", _id_wewnetrzne,
                "odbieranie", _odbieranie, "wysylanie", _wysylanie, "id_uzytkownika", _id_uzytkownika, "id_firmy", _id_firmy, "offline", _offline, "glowny", _glowny));
        }

        public static void wyslijTokenCertyfikatChmura(Polaczenie p, int _rodzaj_ident, string _nip, string _nip_wewnetrzny, string _token, string _certyfikat, string _klucz,
            string _haslo, int _id_firmy, int _odbieranie, int _wysylanie, int _id_uzytkownika, Konfiguracja k, bool _offline, string _opis, bool _firma, bool _jst)
        {
            // The token, certificate, key and password go into the JSON body of the POST, together
            // with the company and user ids.
            Wyslij(p, "ksef/wyslij", D("certyfikat_ksef", k.certyfikatKSeF, "rodzaj_ident", _rodzaj_ident, "nip_firmy", _nip, "nip_wewnetrzny", _nip_wewnetrzny, "token", _token,
                "certyfikat", _certyfikat, "klucz", _klucz, "haslo", _haslo, "id_firmy", _id_firmy, "odbieranie", _odbieranie, "wysylanie", _wysylanie,
                "id_uzytkownika", _id_uzytkownika, "offline", _offline, "opis", _opis, "firma", _firma, "jst", _jst));
        }

        public static void usunTokenCertyfikatChmura(Polaczenie p, string _nip, string _id_wewnetrzne, int _id_firmy, string _login_ksef, int _id_uzytkownika, Konfiguracja k,
            bool _offline, string _opis, bool _jednorazowy, bool _jst)
        {
            Wyslij(p, "ksef/usun", D("certyfikat", k.certyfikatKSeF, "nip_firmy", _nip, "id_wewnetrzne_firmy", _id_wewnetrzne, "id_firmy", _id_firmy, "login_ksef", _login_ksef,
                "id_uzytkownika", _id_uzytkownika, "offline", _offline, "opis", _opis, "jednorazowy", _jednorazowy, "jst", _jst));
        }

        /// <summary>
        /// Sends only the identity fields, and the reply is ignored.
        /// </summary>
        public static void inicjujPobieranieDokumentow(Polaczenie p) { Wyslij(p, "ksef/inicjuj-pobieranie"); }

        public static List<UzytkownikProgramu> pobierzUzytkownikowProgramu(Polaczenie p, Konfiguracja k, bool _cert_firmy, bool _cert_firmy_off)
        {
            // Rows come from the uzytkownicy list of the reply and are numbered for striping by
            // Lista.
            return Lista<UzytkownikProgramu>(p, "ksef/uzytkownicy", "uzytkownicy", D("certyfikat", k.certyfikatKSeF, "cert_firmy", _cert_firmy, "cert_firmy_off", _cert_firmy_off));
        }

        public static List<PozycjaFirma> pobierzFirmy(Polaczenie p, Konfiguracja k) { return Lista<PozycjaFirma>(p, "ksef/firmy", "firmy", D("certyfikat", k.certyfikatKSeF)); }
        public static List<PozycjaFirma> pobierzFirmyJST(Polaczenie p, Konfiguracja k) { return Lista<PozycjaFirma>(p, "ksef/firmy-jst", "firmy", D("certyfikat", k.certyfikatKSeF)); }

        /// <summary>
        /// The date is sent as yyyy-MM-dd text. ustawDateKlienta posts to the same path and adds
        /// the client's id and NIP.
        /// </summary>
        public static void ustawDateFirmy(Polaczenie p, DateTime _data) { Wyslij(p, "ksef/data-pobierania", D("data", _data.ToString("yyyy-MM-dd"))); }
        public static void ustawDateKlienta(Polaczenie p, PozycjaFirma _firma, DateTime _data) { Wyslij(p, "ksef/data-pobierania", D("data", _data.ToString("yyyy-MM-dd"), "id_klienta", _firma.ID, "nip_klienta", _firma.nipFirmy)); }

        #endregion

        #region Użytkownicy i kontakty usługi

        public static List<Uzytkownik> pobierzUzytkownikowzChmury(Polaczenie p) { return Lista<Uzytkownik>(p, "uzytkownicy", "uzytkownicy"); }
        public static void zarejestrujUseraChmura(Polaczenie p, string _imie, string _nazwisko, string _mail, int _id_pracownika)
        {
            Wyslij(p, "uzytkownicy/dodaj", D("imie", _imie, "nazwisko", _nazwisko, "mail", _mail, "id_pracownika", _id_pracownika));
        }
        /// <summary>_metoda 1 activates the user, 0 deactivates.</summary>
        public static void deaktywujUseraChmura(Polaczenie p, int _id, int _metoda) { Wyslij(p, "uzytkownicy/aktywnosc", D("id", _id, "aktywny", _metoda)); }
        public static List<Kontakt> pobierzKontaktyzChmury(Polaczenie p) { return Lista<Kontakt>(p, "kontakty", "kontakty"); }
        public static void usunKontaktChmura(Polaczenie p, int _id) { Wyslij(p, "kontakty/usun", D("id", _id)); }
        public static void zarejestrujKontaktChmura(Polaczenie p, string _mail) { Wyslij(p, "kontakty/dodaj", D("mail", _mail)); }

        #endregion

        #region Parametry i statystyki

        /// <summary>
        /// Month and year are sent as given, and Lista numbers the rows.
        /// </summary>
        public static List<PozycjaStatystyki> pobierzStatystykizChmury(Polaczenie p, int _miesiac, int _rok) { return Lista<PozycjaStatystyki>(p, "statystyki", "pozycje", D("miesiac", _miesiac, "rok", _rok)); }
        public static List<GrupaParamtrow> pobierzParametryiGrupy(Polaczenie p) { return Lista<GrupaParamtrow>(p, "parametry", "grupy"); }

        /// <summary>
        /// Sets the service parameters given by code (0 leaves one as it is): _ksef 1 BusinessLink with KSeF, 2 BusinessLink only;
        /// _bc and _bc_przychodzace the businesscheck of own and incoming documents; _ocr 1 switches OCR on. The service answers
        /// with the parameters as they now are.
        /// </summary>
        public static void pobierzParametry(Polaczenie p, int _ksef, int _bc, int _bc_przychodzace, int _ocr)
        {
            // The reply, not the arguments, decides the stored values, so a 0 argument still
            // stores whatever the service now holds.
            Dictionary<string, object> w = Wyslij(p, "parametry/ustaw", D("ksef", _ksef, "bc", _bc, "bc_przychodzace", _bc_przychodzace, "ocr", _ocr));
            p.bl_pobieranie_dokumentow_wlasnych = I(w, "dokumenty_wlasne");
            p.bc_dokumenty_przychodzace = I(w, "bc_dokumenty_przychodzace");
            // Both values are persisted together in the tenant row.
            p.ZapiszDzierzawce("BL_DOK_WLASNE", p.bl_pobieranie_dokumentow_wlasnych, "BC_DOK_PRZYCHODZACE", p.bc_dokumenty_przychodzace);
        }

        /// <summary>Changes the service licence so that it covers the chosen businesscheck or own-documents setting.</summary>
        public static void zmienLicencjeChmura(Polaczenie p, string _rodzaj, int _wartosc) { Wyslij(p, "licencja/zmien", D("rodzaj", _rodzaj, "wartosc", _wartosc)); }

        public static void WyslijParametry(Polaczenie p, List<GrupaParamtrow> _grupy)
        {
            // Group structure is dropped: each parameter of each group becomes one entry with
            // nazwa and wartosc. For example, groups of three and two parameters send five
            // entries. Descriptions and allowed values are not sent.
            Wyslij(p, "parametry/zapisz", D("parametry", _grupy.SelectMany(g => g.listaParametrow).Select(x => D("nazwa", x.nazwa, "wartosc", x.wartosc)).ToList()));
        }

        #endregion

        #region Baza danych

        /// <summary>
        /// Starts with a space and is appended after where. Both of its parameters are taken from
        /// the Polaczenie on each call.
        /// </summary>
        const string FIRMA = " ID_FIRMY = @ID_FIRMY and PRG_KOD = @PRG_KOD";

        public static List<string> pobierzTypyHistorii(Polaczenie p)
        {
            List<string> l = new List<string>();
            // Returns the distinct types of this company and program, sorted, to fill the type
            // choice.
            p.Czytaj("select distinct TYP from WAPROERP_PELSANIA_Uslugi_BL_Historia where" + FIRMA + " order by TYP", r => l.Add(Polaczenie.Tekst(r, "TYP")), "@ID_FIRMY", p.id_firmy, "@PRG_KOD", (int)p.aplikacja_prgkod);
            return l;
        }

        /// <summary>The exchanges of one day, newest first; typ "Wszystkie" takes every type.</summary>
        public static List<LogSynchronizacji> pobierzHistoriezbazy(Polaczenie p, DateTime _data, string _typ, bool _tylko_bledy)
        {
            List<LogSynchronizacji> l = new List<LogSynchronizacji>();
            // The day runs from midnight inclusive to the next midnight exclusive. A null type
            // becomes Wszystkie, and @BLEDY 1 keeps only rows with a non-zero STATUS_WYKONANIA.
            // kolor is read before Add, so the first row gets 0.
            p.Czytaj("select * from WAPROERP_PELSANIA_Uslugi_BL_Historia where" + FIRMA + " and DATA_WYS >= @OD and DATA_WYS < @DO and (@TYP = 'Wszystkie' or TYP = @TYP) and (@BLEDY = 0 or STATUS_WYKONANIA <> 0) order by DATA_WYS desc",
                r => l.Add(new LogSynchronizacji
                {
                    PRG_KOD = Polaczenie.Liczba(r, "PRG_KOD"), ID_FIRMY = Polaczenie.Liczba(r, "ID_FIRMY"), TYP = Polaczenie.Tekst(r, "TYP"), TYP_OPIS = Polaczenie.Tekst(r, "TYP_OPIS"),
                    STATUS_WYKONANIA = Polaczenie.Liczba(r, "STATUS_WYKONANIA"), STATUS_OPIS = Polaczenie.Tekst(r, "STATUS_OPIS"), data_wys = Polaczenie.Data(r, "DATA_WYS"),
                    KOMUNIKAT = Polaczenie.Tekst(r, "KOMUNIKAT"), ODPOWIEDZ = Polaczenie.Tekst(r, "ODPOWIEDZ"), kolor = l.Count % 2
                }), "@ID_FIRMY", p.id_firmy, "@PRG_KOD", (int)p.aplikacja_prgkod, "@OD", _data.Date, "@DO", _data.Date.AddDays(1), "@TYP", _typ ?? "Wszystkie", "@BLEDY", _tylko_bledy ? 1 : 0);
            return l;
        }

        public static List<BladKsef> pobierzBladyKsefzbazy(Polaczenie p, DateTime _data)
        {
            List<BladKsef> l = new List<BladKsef>();
            // Uses the same one-day window as the history, with the newest first.
            p.Czytaj("select * from WAPROERP_PELSANIA_Uslugi_BL_KSEF_Bledy where" + FIRMA + " and DATAGODZINA >= @OD and DATAGODZINA < @DO order by DATAGODZINA desc",
                r => l.Add(new BladKsef
                {
                    NIP = Polaczenie.Tekst(r, "NIP"), IDENTYFIKATOR_SESJI = Polaczenie.Tekst(r, "IDENTYFIKATOR_SESJI"), NAZWA_PROCESU = Polaczenie.Tekst(r, "NAZWA_PROCESU"),
                    DATAGODZINA = Polaczenie.Data(r, "DATAGODZINA"), UZYTKOWNIK = Polaczenie.Tekst(r, "UZYTKOWNIK"), IDENTYFIKATOR_UZYTKOWNIKA = Polaczenie.Tekst(r, "IDENTYFIKATOR_UZYTKOWNIKA"),
                    NAZWA_FIRMY = Polaczenie.Tekst(r, "NAZWA_FIRMY"), TRESC_BLEDU = Polaczenie.Tekst(r, "TRESC_BLEDU"), kolor = l.Count % 2
                }), "@ID_FIRMY", p.id_firmy, "@PRG_KOD", (int)p.aplikacja_prgkod, "@OD", _data.Date, "@DO", _data.Date.AddDays(1));
            return l;
        }

        /// <summary>The KSeF work modes registered by WAPROERP_PELSANIA_Uslugi_Proc_ZarejestrujStatusKSEF, newest first.</summary>
        public static List<TrybPracyKsef> pobierzTrybyPracy(Polaczenie p)
        {
            List<TrybPracyKsef> l = new List<TrybPracyKsef>();
            // A NULL DATA_DO becomes a null data_do; the check comes before Data, so that helper
            // never gets a DBNull for this column.
            p.Czytaj("select * from WAPROERP_PELSANIA_Uslugi_BL_KSEF_Status where" + FIRMA + " order by DATA_ZAREJESTROWANIA desc",
                r => l.Add(new TrybPracyKsef
                {
                    tryb = Polaczenie.Tekst(r, "KSEFOFFLINETYPE"), data_od = Polaczenie.Data(r, "DATA_OD"),
                    data_do = r["DATA_DO"] == DBNull.Value ? (DateTime?)null : Polaczenie.Data(r, "DATA_DO"),
                    opis = Polaczenie.Tekst(r, "OPIS"), uzytkownik = Polaczenie.Tekst(r, "UZYTKOWNIK"), kolor = l.Count % 2
                }), "@ID_FIRMY", p.id_firmy, "@PRG_KOD", (int)p.aplikacja_prgkod);
            return l;
        }

        /// <summary>Employees whose first name, last name or e-mail contains the filter.</summary>
        public static List<Pracownik> pobierzPracownikowzbazy(Polaczenie p, string _filtr)
        {
            List<Pracownik> l = new List<Pracownik>();
            // The filter is upper-cased and wrapped in %, and the columns are upper-cased in SQL,
            // so matching ignores case. A null or empty filter gives %% and matches any row with
            // at least one of the three columns set.
            p.Czytaj("select ID_PRACOWNIKA, IMIE, NAZWISKO, EMAIL from PRACOWNIK where upper(IMIE) like @F or upper(NAZWISKO) like @F or upper(EMAIL) like @F order by NAZWISKO, IMIE",
                r => l.Add(new Pracownik { ID = Polaczenie.Liczba(r, "ID_PRACOWNIKA"), Imie = Polaczenie.Tekst(r, "IMIE"), Nazwisko = Polaczenie.Tekst(r, "NAZWISKO"), mail = Polaczenie.Tekst(r, "EMAIL"), kolor = l.Count % 2 }),
                "@F", "%" + (_filtr ?? "").ToUpper() + "%");
            return l;
        }

        #endregion
    }
}

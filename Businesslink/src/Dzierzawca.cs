/*
 * Keeps the tenant state of a Polaczenie in step with the database. zaladuj reads the buffer row
 * written for this call and then the stored tenant row, and the setters write single columns back
 * through ZapiszDzierzawce. Every tenant query is narrowed by KLUCZ and fed by Klucz, so id_firmy,
 * aplikacja_prgkod and kod_uslugi must be set before any of them runs. The file also handles
 * scheduler jobs kept in another database and named company parameters stored as text, and it
 * lists stores for selection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WAPROBusinesslink
{
    /// <summary>
    /// Tenant ("dzierżawca") state: the buffer row the ERP wrote for this call and the tenant row kept in
    /// WAPROERP_PELSANIA_Uslugi_Dzierzawca (one per company, program and service).
    /// </summary>
    public partial class Polaczenie
    {
        /// <summary>
        /// The leading space lets it be appended straight after a table name. Its three parameters
        /// are exactly the first three pairs that Klucz supplies.
        /// </summary>
        const string KLUCZ = " where ID_FIRMY = @ID_FIRMY and PRG_KOD = @PRG_KOD and KOD_USLUGI = @KOD_USLUGI";

        object[] Klucz(params object[] dalsze)
        {
            List<object> l = new List<object> { "@ID_FIRMY", id_firmy, "@PRG_KOD", (int)aplikacja_prgkod, "@KOD_USLUGI", kod_uslugi };
            l.AddRange(dalsze);
            return l.ToArray();
        }

        /// <summary>
        /// Loads the buffer passed by the ERP, then the stored tenant, then the structure versions.
        /// </summary>
        public void zaladuj()
        {
            // Without a buffer id this step is skipped, and the fields it would fill keep whatever
            // they held before.
            if (id_bufora != 0)
                Czytaj("select * from WAPROERP_PELSANIA_Uslugi_Bufor where ID = @ID", r =>
                {
                    // Trimmed so that surrounding spaces in the column do not end up in the key
                    // used by every later query.
                    kod_uslugi = Tekst(r, "KOD_USLUGI").Trim();
                    // A company id already given to the object wins over the buffer's.
                    if (id_firmy == 0) id_firmy = Liczba(r, "ID_FIRMY");
                    aplikacja_numer_licencji = Tekst(r, "NUMER_LICENCJI");
                    aplikacja_wariant = Tekst(r, "WARIANT");
                    aplikacja_wersja = Tekst(r, "WERSJA");
                    wlasciciel_nazwa = Tekst(r, "WLASCICIEL_NAZWA");
                    wlasciciel_nazwa_pelna = Tekst(r, "WLASCICIEL_NAZWA_PELNA");
                    wlasciciel_nip = Tekst(r, "WLASCICIEL_NIP");
                    dzierzawca_nazwa = Tekst(r, "DZIERZAWCA_NAZWA");
                    dzierzawca_nazwa_pelna = Tekst(r, "DZIERZAWCA_NAZWA_PELNA");
                    dzierzawca_nip = Tekst(r, "DZIERZAWCA_NIP");
                    nip_wewnetrzny = Tekst(r, "NIP_WEWNETRZNY");
                    id_wewnetrzne = Tekst(r, "ID_WEWNETRZNE");
                    wersja_biuro = Flaga(r, "WERSJA_BIURO");
                    admin_imie = Tekst(r, "ADMIN_IMIE");
                    admin_nazwisko = Tekst(r, "ADMIN_NAZWISKO");
                    admin_email = Tekst(r, "ADMIN_EMAIL");
                    partnera_nip = Tekst(r, "PARTNER_NIP");
                }, "@ID", id_bufora);
            // Must be set here, because the tenant query below uses kod_uslugi in its key; with no
            // buffer value it falls back to businesslink.
            if (String.IsNullOrEmpty(kod_uslugi))
                kod_uslugi = "businesslink";

            // State is reset first, so when no tenant row exists the object reads as a new tenant
            // with status start.
            status_uslugi = statusy_uslugi.start;
            jest_tenant = false; jest_licencja = false; tenant_id = "";
            Czytaj("select * from WAPROERP_PELSANIA_Uslugi_Dzierzawca" + KLUCZ, r =>
            {
                // A row with an empty TENANT_ID counts as no tenant, even though the row exists.
                jest_tenant = Tekst(r, "TENANT_ID") != "";
                tenant_id = Tekst(r, "TENANT_ID");
                status_uslugi = (statusy_uslugi)Liczba(r, "STATUS");
                aplikacja_zakladajaca_numer_licencji = Tekst(r, "ZAKLADAJACA_NUMER_LICENCJI");
                // The buffer's licence number wins; the stored one fills in only when the buffer
                // gave an empty string.
                if (aplikacja_numer_licencji == "") aplikacja_numer_licencji = Tekst(r, "NUMER_LICENCJI_APLIKACJI");
                usluga_numer_licencji = Tekst(r, "USLUGA_NUMER_LICENCJI");
                // jest_licencja follows from whether a service licence number is stored, not from
                // a separate column.
                jest_licencja = usluga_numer_licencji != "";
                usluga_licencja_wariant = Tekst(r, "USLUGA_WARIANT");
                usluga_licencja_pakiet = Tekst(r, "USLUGA_PAKIET");
                usluga_licencja_data_waznosci = Data(r, "USLUGA_DATA_WAZNOSCI");
                okres_probny = Flaga(r, "OKRES_PROBNY");
                oddzial = (oddzial_typ)Liczba(r, "ODDZIAL");
                id_wewnetrzne_cloud = Tekst(r, "ID_WEWNETRZNE");
                tryb_jst = Liczba(r, "TRYB_JST");
                admin_imiebl = Tekst(r, "ADMIN_IMIE");
                admin_nazwiskobl = Tekst(r, "ADMIN_NAZWISKO");
                admin_emailbl = Tekst(r, "ADMIN_EMAIL");
                blokada_api = Flaga(r, "BLOKADA_API");
                data_blokady_api = Data(r, "DATA_BLOKADY_API");
                powod_blokady_api = Tekst(r, "POWOD_BLOKADY_API");
                bl_pobieranie_dokumentow_wlasnych = Liczba(r, "BL_DOK_WLASNE");
                bc_dokumenty_przychodzace = Liczba(r, "BC_DOK_PRZYCHODZACE");
                wlacz_businessbank = Flaga(r, "WLACZ_BUSINESSBANK");
            }, Klucz());
            // Runs after both reads, whatever they found.
            pobierzWersjeStruktur();
        }

        /// <summary>Test mode of BusinessLink as stored for the tenant.</summary>
        public void zaladujtrybtestowy()
        {
            object o = Wartosc("select TRYB_TESTOWY from WAPROERP_PELSANIA_Uslugi_Dzierzawca" + KLUCZ, Klucz());
            // A null result leaves test mode off.
            tryb_testowyBL = o != null && Convert.ToBoolean(o);
        }

        /// <summary>Writes the given columns of the tenant row, creating the row first when there is none.</summary>
        internal void ZapiszDzierzawce(params object[] kolumnyWartosci)
        {
            // A row with status 0 is created when none exists, so the update below has a row to
            // change. The insert writes only the key and the status.
            if (Wartosc("select 1 from WAPROERP_PELSANIA_Uslugi_Dzierzawca" + KLUCZ, Klucz()) == null)
                Wykonaj("insert into WAPROERP_PELSANIA_Uslugi_Dzierzawca (ID_FIRMY, PRG_KOD, KOD_USLUGI, STATUS) values (@ID_FIRMY, @PRG_KOD, @KOD_USLUGI, 0)", Klucz());
            List<string> set = new List<string>();
            List<object> par = new List<object>();
            // Arguments are column, value pairs, and a trailing odd argument is ignored. Column
            // names go into the SQL text, while values become parameters named by position. For
            // example, ("ODDZIAL", 3, "TRYB_JST", 1) builds set ODDZIAL = @P0, TRYB_JST = @P2.
            for (int i = 0; i + 1 < kolumnyWartosci.Length; i += 2)
            {
                set.Add(kolumnyWartosci[i] + " = @P" + i);
                par.Add("@P" + i);
                par.Add(kolumnyWartosci[i + 1]);
            }
            // Klucz puts the key parameters first and the @P pairs after them.
            Wykonaj("update WAPROERP_PELSANIA_Uslugi_Dzierzawca set " + String.Join(", ", set) + KLUCZ, Klucz(par.ToArray()));
        }

        public void aktualizuj_licencje_aplikacji(string _numer)
        {
            // A null number is stored as an empty string, and spaces are trimmed before the column
            // is written.
            aplikacja_numer_licencji = (_numer ?? "").Trim();
            ZapiszDzierzawce("NUMER_LICENCJI_APLIKACJI", aplikacja_numer_licencji);
        }

        /// <summary>Takes the service licence with the given number from the licences the service offered.</summary>
        public void uzupelnijLicencjeUslugi(string _numer)
        {
            // Only licences loaded into dostepne_licencje can be taken whole. Otherwise just the
            // number is kept, and the variant, package, date and trial flag stay as they were.
            Licencja l = dostepne_licencje.Find(en => en.usluga_numer_licencji == _numer);
            if (l != null)
                wybierz_licencje(l);
            else
                usluga_numer_licencji = _numer ?? "";
        }

        public void wybierz_licencje(Licencja _licencja)
        {
            // Copies into memory only; nothing is written to the database here.
            usluga_numer_licencji = _licencja.usluga_numer_licencji;
            usluga_licencja_wariant = _licencja.wariant;
            usluga_licencja_pakiet = _licencja.pakiet;
            usluga_licencja_data_waznosci = _licencja.data_waznosci;
            okres_probny = _licencja.demo;
        }

        /// <summary>Stores the administrator and the partner in the buffer; the tenant update sends them.</summary>
        public void uzupelnijbufor(string _email, string _imie, string _nazwisko, string _nip_partnera)
        {
            // The fields are also set in memory, because AktualizacjaTenanta sends them from
            // there.
            admin_email = _email; admin_imie = _imie; admin_nazwisko = _nazwisko; partnera_nip = _nip_partnera;
            Wykonaj("update WAPROERP_PELSANIA_Uslugi_Bufor set ADMIN_EMAIL = @ADMIN_EMAIL, ADMIN_IMIE = @ADMIN_IMIE, ADMIN_NAZWISKO = @ADMIN_NAZWISKO, PARTNER_NIP = @PARTNER_NIP where ID = @ID",
                "@ADMIN_EMAIL", _email, "@ADMIN_IMIE", _imie, "@ADMIN_NAZWISKO", _nazwisko, "@PARTNER_NIP", _nip_partnera, "@ID", id_bufora);
        }

        public void ustaw_oddzial(oddzial_typ _oddzial)
        {
            oddzial = _oddzial;
            // Memory and the tenant row are both updated, and the enum is stored as its number.
            ZapiszDzierzawce("ODDZIAL", (int)_oddzial);
        }

        public void ustaw_tryb_jst(int _tryb)
        {
            tryb_jst = _tryb;
            ZapiszDzierzawce("TRYB_JST", _tryb);
        }

        /// <summary>Lifts the block that stops document synchronisation after a licence problem.</summary>
        public void ustawBlokadeLicencji()
        {
            // Writes false to the column. As with every ZapiszDzierzawce call, the tenant row is
            // created first if missing.
            ZapiszDzierzawce("BLOKADA_LICENCJI", false);
        }

        /// <summary>Removes the stored tenant, so the next start registers it again.</summary>
        public void usuntenanta()
        {
            Wykonaj("delete from WAPROERP_PELSANIA_Uslugi_Dzierzawca" + KLUCZ, Klucz());
            // In-memory fields are reset to the same values zaladuj uses when no row exists.
            jest_tenant = false; jest_licencja = false; tenant_id = ""; status_uslugi = statusy_uslugi.start;
        }

        /// <summary>Removes the whole BusinessLink configuration of the company: the tenant and the KSeF settings.</summary>
        public void kasuj_konfiguracje()
        {
            usuntenanta();
            // This delete is keyed by company and program only, so it removes the settings for
            // every service code of that pair.
            Wykonaj("delete from WAPROERP_PELSANIA_Uslugi_BL_Konfiguracja where ID_FIRMY = @ID_FIRMY and PRG_KOD = @PRG_KOD", Klucz());
        }

        public string pobierz_nazwe_uzytkownika()
        {
            // With no employee id, or when no name comes back, the login is returned instead.
            object o = id_pracownika == 0 ? null : Wartosc("select NAZWA from UZYTKOWNIK where ID_UZYTKOWNIKA = @ID", "@ID", id_pracownika);
            return o != null ? o.ToString() : login;
        }

        /// <summary>
        /// Counts jobs for one company, program and job name in a table of another database, which
        /// is qualified by name.
        /// </summary>
        const string ZADANIA = "select count(*) from WAPRO_UPDATE.dbo.WAPROERP_US_JOBS where company_id = @ID_FIRMY and prg_kod = @PRG_KOD and job_name = @NAZWA";
        static readonly string[] zadaniaBL = { "BusinessLink", "BusinessLink - stan" };

        /// <summary>True when the scheduler holds both BusinessLink jobs of this company.</summary>
        public bool sprawdzZadaniaBL()
        {
            // Stops at the first job name with a zero count, so true needs both names present.
            foreach (string z in zadaniaBL)
                if (Convert.ToInt32(Wartosc(ZADANIA, Klucz("@NAZWA", z))) == 0)
                    return false;
            return true;
        }

        /// <summary>Adds the missing BusinessLink jobs to the scheduler (WAPRO Czynności automatyczne).</summary>
        public void utworzZadaniaBL()
        {
            foreach (string z in zadaniaBL)
                if (Convert.ToInt32(Wartosc(ZADANIA, Klucz("@NAZWA", z))) == 0)
                    Wykonaj("insert into WAPRO_UPDATE.dbo.WAPROERP_US_JOBS (job_id, job_name, company_id, prg_kod, company_name, enabled, predefined, general, use_guid_user, running) " +
                        "select isnull(max(job_id), 0) + 1, @NAZWA, @ID_FIRMY, @PRG_KOD, @FIRMA, 1, 1, 0, 0, 0 from WAPRO_UPDATE.dbo.WAPROERP_US_JOBS", Klucz("@NAZWA", z, "@FIRMA", dzierzawca_nazwa));
        }

        /// <summary>
        /// Same shape as KLUCZ, but keyed by parameter name instead of service code.
        /// </summary>
        const string PARAMETR = " where ID_FIRMY = @ID_FIRMY and PRG_KOD = @PRG_KOD and NAZWA = @NAZWA";

        public string mag_pobierz_parametr(string _nazwa)
        {
            object o = Wartosc("select WARTOSC from WAPROERP_PELSANIA_Uslugi_BL_Parametry" + PARAMETR, Klucz("@NAZWA", _nazwa));
            // No value gives an empty string, so callers cannot tell a missing parameter from an
            // empty one.
            return o == null ? "" : o.ToString();
        }

        void mag_ustaw_parametr(string _nazwa, string _wartosc)
        {
            // The update comes first, and a result of 0 leads to an insert, so the same call both
            // creates and changes a parameter.
            if (Wykonaj("update WAPROERP_PELSANIA_Uslugi_BL_Parametry set WARTOSC = @WARTOSC" + PARAMETR, Klucz("@NAZWA", _nazwa, "@WARTOSC", _wartosc)) == 0)
                Wykonaj("insert into WAPROERP_PELSANIA_Uslugi_BL_Parametry (ID_FIRMY, PRG_KOD, NAZWA, WARTOSC) values (@ID_FIRMY, @PRG_KOD, @NAZWA, @WARTOSC)", Klucz("@NAZWA", _nazwa, "@WARTOSC", _wartosc));
        }

        public List<mag_magazyn> mag_pobierz_magazyny()
        {
            List<mag_magazyn> l = new List<mag_magazyn>();
            // Lists every store ordered by name, with no company filter and without setting kolor.
            Czytaj("select ID_MAGAZYNU, NAZWA from MAGAZYN order by NAZWA", r => l.Add(new mag_magazyn { id = Liczba(r, "ID_MAGAZYNU"), nazwa = Tekst(r, "NAZWA") }));
            return l;
        }

        public void mag_ustaw_parametry(bool _autoimport, int _id_magazynu, string _bl_aut_bc, string _bl_bc, string _czas_wysylki)
        {
            // Flags are stored as the words tak and nie, and the store id as decimal text; for
            // example, id 12 becomes "12".
            mag_ustaw_parametr("BufImportDH", _autoimport ? "tak" : "nie");
            mag_ustaw_parametr("BufMagazynDom", _id_magazynu.ToString());
            mag_ustaw_parametr("BLAutBC", _bl_aut_bc);
            mag_ustaw_parametr("BLBC", _bl_bc);
            mag_ustaw_parametr("BLAutWys", _czas_wysylki);
        }

        /// <summary>
        /// Each method writes the single BLKSeF parameter, using the same tak/nie words.
        /// </summary>
        public void mag_wlacz_ksef() { mag_ustaw_parametr("BLKSeF", "tak"); }
        public void mag_wylacz_ksef() { mag_ustaw_parametr("BLKSeF", "nie"); }
    }
}

/*
 * Decides whether a program working against a given database and version may run, and caches one
 * license entry per database, program and version. The public entry point takes a shared lock and
 * applies quick gates in order: a machine-name bypass, a global cutoff date, a check for missing
 * input, and a check of the version against the current and previous supported versions. Only
 * after those gates does it call the private checker. The checker looks in the in-memory cache,
 * then in a stored, encrypted database record, and at most about once an hour asks the
 * administration service. Each step writes its result back into the shared cache entry, and the
 * custom-tasks query later reads that entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// All state is static, so every caller in the process shares one license cache and one set of
    /// cutoff dates.
    /// </summary>
    public static class ObsulgaLicencji
    {
        /// <summary>
        /// One cache entry per (database, program, version) triple, created on first lookup and
        /// updated in place by each later check.
        /// </summary>
        public class LicencjaWAPRO
        {
            public PELSANIA.RALSAVEL.ProductCodeId program { get; set; }
            public string baza { get; set; }
            public string wersja { get; set; }
            /// <summary>
            /// Time of the last check, which gates the one-hour refresh from the administration
            /// service; a stored record can also set it from its last-activity time.
            /// </summary>
            public DateTime ostSprawdzenie { get; set; }
            /// <summary>
            /// DateTime.MinValue when no expiry is known; the checks treat any value on or before
            /// the year-2010 threshold as a license without an expiry.
            /// </summary>
            public DateTime waznaDo { get; set; }
            public bool aktywna { get; set; }
            public string numer_licencji { get; set; }
            /// <summary>
            /// Filled from the XML tail of the decrypted database record; remains null when the
            /// record has no tail.
            /// </summary>
            public Licencja licwaproadmin { get; set; }
            /// <summary>
            /// Set only for the premium variants when the program is WaproSetup; read by
            /// sprawdz_czy_wlasne_zadania.
            /// </summary>
            public bool zadania_wlasne { get; set; }

            public LicencjaWAPRO()
            {
            }
            /// <summary>
            /// Deserialized with XmlSerializer, so it needs a public parameterless constructor and
            /// public settable properties to round-trip.
            /// </summary>
            public class Licencja
            {
                public int prgkod { get; set; }
                public PELSANIA.RALSAVEL.ProductCodeId codeId { get; set; }
                public string nazwa { get; set; }
                public string baza { get; set; }
                public int bazaprgkod { get; set; }
                public string wersja { get; set; }
                public string numer { get; set; }
                public PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant wariant { get; set; }
                public bool wariant365 { get; set; }
                public PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseType? typ { get; set; }
                public System.DateTime data_waznosci { get; set; }
                public PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseState stan { get; set; }
                public int liczba_stanowisk { get; set; }
                public int pakiet { get; set; }
                public string opis { get; set; }

                public enum stanlicencji
                {
                    aktywna,
                    ostrzegaj,
                    przeterminowana
                }
                /// <summary>
                /// A null typ gets the same label as the main type, so an unset type counts as a
                /// main license.
                /// </summary>
                public string kliencka
                {
                    get
                    {
                        if (typ == null)
                            return "Głowna";

                        if (typ == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseType.Glowna)
                            return "Główna";
                        else
                            return "Kliencka";
                    }
                }
                /// <summary>
                /// With 3 seats and 2 packages this gives "&lt;variant&gt; (l. stanowisk: 3,
                /// pakiet: 2)"; with both zero it gives "&lt;variant&gt; ()".
                /// </summary>
                public string wariant_opis
                {
                    get { return wariant.GetDescription() + " (" + (liczba_stanowisk > 0 ? "l. stanowisk: " + liczba_stanowisk.ToString() + (pakiet > 0 ? ", " : "") : "") + (pakiet > 0 ? "pakiet: " + pakiet.ToString() : "") + ")"; }
                }
                /// <summary>
                /// Detects the 30-day variant by searching the description text, so a change to
                /// that description changes this result.
                /// </summary>
                public bool wariant30dni
                {
                    get
                    {
                        return wariant_opis.ToUpper().Contains("30 DNI");
                    }
                }
                public bool wstepna
                {
                    get { return stan == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseState.Wstepna; }
                }
                /// <summary>
                /// An expiry year before 2010 is the marker for a license without an expiry.
                /// </summary>
                public string DataWaznosciOpis
                {
                    get
                    {
                        if (data_waznosci.Year < 2010)
                            return "Bezterminowa";
                        else
                            return data_waznosci.ToShortDateString();
                    }
                }
                /// <summary>
                /// A license without an expiry sorts after all dated ones because it returns
                /// MaxValue.
                /// </summary>
                public DateTime sortowanie
                {
                    get
                    {
                        if (data_waznosci.Year >= 2010)
                            return data_waznosci.Date;

                        return DateTime.MaxValue.Date;
                    }
                }
                public string sortowanie2
                {
                    get
                    {
                        return baza + wariant_opis + numer;
                    }
                }
                /// <summary>
                /// The warning window is 7 days for 30-day and preliminary licenses and 30 days for
                /// all others. With today as D, an ordinary license expiring at D+10 is inside 30
                /// days and gives ostrzegaj, while a 30-day license with the same expiry is past
                /// D+7 and gives aktywna. Any expiry before D gives przeterminowana. The expiry is
                /// compared with its time of day, so D+7 at noon still counts as later than D+7 at
                /// midnight.
                /// </summary>
                public stanlicencji stanAktywnosci
                {
                    get
                    {
                        if (data_waznosci.Year < 2010)
                            return stanlicencji.aktywna;

                        if (wariant30dni || wstepna)
                        {
                            if (data_waznosci > DateTime.Now.Date.AddDays(7))
                            {
                                return stanlicencji.aktywna;
                            }
                            else
                            {
                                if (data_waznosci <= DateTime.Now.Date.AddDays(7) && data_waznosci >= DateTime.Now.Date)
                                {
                                    return stanlicencji.ostrzegaj;
                                }
                                else
                                {
                                    return stanlicencji.przeterminowana;
                                }
                            }
                        }
                        else
                        {
                            if (data_waznosci > DateTime.Now.Date.AddDays(30))
                            {
                                return stanlicencji.aktywna;
                            }
                            else
                            {
                                if (data_waznosci <= DateTime.Now.Date.AddDays(30) && data_waznosci >= DateTime.Now.Date)
                                {
                                    return stanlicencji.ostrzegaj;
                                }
                                else
                                {
                                    return stanlicencji.przeterminowana;
                                }
                            }
                        }
                    }
                }
                public string numerOpis
                {
                    get
                    {
                        if (wstepna)
                        {
                            return "WSTĘPNA";
                        }
                        else
                        {
                            return numer;
                        }
                    }
                }
                public bool usluga { get; set; }
            }
        }
        /// <summary>
        /// Reassigned on every call to czy_aktywna, before any check reads it.
        /// </summary>
        private static DateTime dataWaznosci;
        /// <summary>
        /// Shared cache. It is created lazily and changed only while czy_aktywna holds m_oPadlock.
        /// </summary>
        private static List<LicencjaWAPRO> licencje;

        /// <summary>
        /// Compared with the first three characters of the version with dots removed, so "9.1x"
        /// maps to 91.
        /// </summary>
        private static int wersjaAkt = 91;//obecna
        private static int wersjaAktPrev = 90;//poprzednia
        public enum statusy
        {
            nieaktywny,
            aktywny,
            przekroczony
        }
        /// <summary>
        /// Serializes whole license checks, including the cache changes that spr_lic makes.
        /// </summary>
        private static readonly object m_oPadlock = new object();
        /// <summary>
        /// Gates run in a fixed order and the first one that matches returns. Any exception becomes
        /// nieaktywny, and the finally block always releases the lock.
        /// </summary>
        public static statusy czy_aktywna(string _serwer, PELSANIA.RALSAVEL.ProductCodeId _program, string _baza_danych, string _wersja, string _nazwa_programu, DevExpress.Xpo.Session _sesja)
        {
            System.Threading.Monitor.Enter(m_oPadlock);
            try
            {
                // The previous-version cutoff is set here as well, before the version check reads
                // it.
                dataWaznosci = new DateTime(2027, 1, 1);
                dataWaznosciPrev = new DateTime(2026, 1, 1);
                if (licencje == null)
                    licencje = new List<LicencjaWAPRO>();
                statusy stat = statusy.aktywny;

                // On machines whose names contain these fragments the result is active before any
                // date, version or license check runs.
                if (Environment.MachineName.ToUpper().Contains("DEVSRV"))
                {
                    return statusy.aktywny;
                }
                if (Environment.MachineName.ToUpper().Contains("TESTSRV01"))
                {
                    return statusy.aktywny;
                }
                if (Environment.MachineName.ToUpper().Contains("TESTSRV02"))
                {
                    return statusy.aktywny;
                }

                // A global cutoff: after this date every call reports inactive, whatever the
                // license says.
                if (dataWaznosci < DateTime.Now)
                {
                    return statusy.nieaktywny;
                }
                // Without a database name or version there is nothing to look up, so the call
                // passes as active.
                if (string.IsNullOrEmpty(_baza_danych))
                {
                    return statusy.aktywny;
                }
                if (string.IsNullOrEmpty(_wersja))
                {
                    return statusy.aktywny;
                }
                // Takes at most three characters and drops dots. "9.10.0" becomes "9.1" and then
                // 91, which matches the current version. "10.0" becomes "10", which matches
                // neither version and returns nieaktywny. Text that does not parse as a number
                // skips the version gate entirely.
                string wersja = _wersja.Substring(0, Math.Min(3, _wersja.Length)).Replace(".", "");
                int wersja_int = 0;
                if (int.TryParse(wersja, out wersja_int) )
                {
                    if (wersja_int != wersjaAkt)
                    {
                        if (wersja_int != wersjaAktPrev)
                        {
                            return statusy.nieaktywny;
                        }
                        else
                        {
                            // The previous version stays allowed only until its own cutoff date.
                            if (dataWaznosciPrev < DateTime.Now)
                            {
                                return statusy.nieaktywny;
                            }
                        }
                    }
                }
                // With no program code the version gates alone decide, and the result stays
                // aktywny.
                if (_program != PELSANIA.RALSAVEL.ProductCodeId.None)
                {
                    stat = spr_lic(_serwer, _program, _baza_danych, _wersja, _nazwa_programu, _sesja);
                }
                return stat;
            }
            catch
            {
                // An exception here, including one while reading or adding to the cache, returns
                // inactive rather than reaching the caller.
                return statusy.nieaktywny;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_oPadlock);
            }
        }
        /// <summary>
        /// Reads only the cache, so the answer reflects the most recent czy_aktywna check for the
        /// same triple. Before any check it finds no entry and returns false.
        /// </summary>
        public static bool sprawdz_czy_wlasne_zadania(PELSANIA.RALSAVEL.ProductCodeId _program, string _baza_danych, string _wersja)
        {

            if (_program != PELSANIA.RALSAVEL.ProductCodeId.WaproSetup)
            {
                return false;
            }
            // The database name is matched without regard to case, while the version must match
            // exactly, as in spr_lic.
            var licencja_baza = licencje.Find(en => en.baza.ToUpper() == _baza_danych.ToUpper() && en.program == _program && en.wersja == _wersja);
            if ((licencja_baza) != null)
            {
                if (licencja_baza.aktywna == true && licencja_baza.zadania_wlasne == true)
                {
                    return true;
                }
            }
            return false;
        }
        public static bool sprawdz_wersje_rozszerzana(string _serwer)
        {
            try
            {

                return false;
            }
            catch (Exception ex)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd podczas sprawdzania licencji: " + ex.Message, EventLogEntryType.Information);
                return false;
            }
        }
        /// <summary>
        /// Cutoff for the previous supported version; czy_aktywna sets it before use.
        /// </summary>
        private static DateTime dataWaznosciPrev;

        /// <summary>
        /// Checks in three tiers: a valid cached entry, then the stored encrypted record, then the
        /// administration service at most hourly. Each tier overwrites the same cache entry, so
        /// later calls and sprawdz_czy_wlasne_zadania see its result.
        /// </summary>
        private static statusy spr_lic(string _serwer, PELSANIA.RALSAVEL.ProductCodeId _program, string _baza_danych, string _wersja, string _nazwa_programu, DevExpress.Xpo.Session _sesja )
        {
            try
            {
                statusy stan = statusy.nieaktywny;
                // A cached active entry that has not expired, or has no expiry, returns at once
                // without touching the database.
                var licencja_baza = licencje.Find(en => en.baza.ToUpper() == _baza_danych.ToUpper() && en.program == _program && en.wersja == _wersja);
                if ((licencja_baza) != null)
                {
                    if (licencja_baza.aktywna == true)
                    {
                        if (licencja_baza.waznaDo >= DateTime.Now || licencja_baza.waznaDo <= new DateTime(2010, 1, 1))
                        {
                            return statusy.aktywny;
                        }
                    }
                }
                else
                {
                    // On a miss an inactive placeholder is added, so later steps and later calls
                    // work on the same entry.
                    licencja_baza = new LicencjaWAPRO();
                    licencja_baza.aktywna = false;
                    licencja_baza.baza = _baza_danych;
                    licencja_baza.program = _program;
                    licencja_baza.wersja = _wersja;
                    licencje.Add(licencja_baza);
                }

                 zarzadzanieUslugamiBase.WAPRO_UPDATE.WAPRO_UPDATE_BAZY baza = null;

                var c_bazy = new DevExpress.Xpo.XPCollection<zarzadzanieUslugamiBase.WAPRO_UPDATE.WAPRO_UPDATE_BAZY>(_sesja);
                // Criteria are parameterized. Both sides of the database comparison are
                // uppercased, which makes it case-insensitive like the cache lookup.
                c_bazy.Criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("PRG_KOD = ? and upper(BAZA) = ? and WERSJA = ?", (int)_program, _baza_danych.ToUpper(), _wersja);
                // Reload discards anything the collection already loaded, so the query reads
                // current rows; baza.Reload below refreshes the object itself as well.
                c_bazy.Reload();
                c_bazy.Load();
                if (c_bazy.Count > 0)
                {
                    baza = c_bazy[0];
                    baza.Reload();

                    string informacje = "";
                    // The fields are reset before parsing, so a malformed or missing INFO leaves
                    // the entry inactive with no number and no expiry.
                    licencja_baza.numer_licencji = "";
                    licencja_baza.waznaDo = DateTime.MinValue;
                    licencja_baza.aktywna = false;
                    licencja_baza.ostSprawdzenie = baza.OST_AKTYWNOSC;
                    if (string.IsNullOrEmpty(baza.INFO) == false)
                    {
                        // The decrypted text has the form "number;active;ticks;xml".
                        // "ABC;1;<ticks>;<xml>" gives number ABC, active true (any non-zero
                        // integer is true), and an expiry built from the ticks. The XML is
                        // deserialized into licwaproadmin.
                        informacje = Cryptography.Decrypt(baza.INFO, "DECRYPTION_KEY_PLACEHOLDER");
                        int poz_poczatek = informacje.IndexOf(";");
                        if (poz_poczatek > -1)
                        {
                            licencja_baza.numer_licencji = informacje.Substring(0, poz_poczatek);
                            int poz = informacje.IndexOf(";", poz_poczatek + 1);
                            if (poz > -1)
                            {
                                string aktywna = informacje.Substring(poz_poczatek + 1, poz - (poz_poczatek + 1));
                                int int_aktywna = 0;
                                if (int.TryParse(aktywna, out int_aktywna))
                                {
                                    licencja_baza.aktywna = Convert.ToBoolean(int_aktywna);
                                    int poz2 = informacje.IndexOf(";", poz + 1);
                                    if (poz2 > -1)
                                    {
                                        string data_do = informacje.Substring(poz + 1, poz2 - (poz + 1));
                                        Int64 int_data = 0;
                                        if (Int64.TryParse(data_do, out int_data))
                                        {
                                            // Ticks outside DateTime's range throw, and the
                                            // method's outer catch turns that into nieaktywny.
                                            licencja_baza.waznaDo = new DateTime(int_data);
                                            int poz3 = informacje.IndexOf(";", poz2 + 1);
                                            if (poz3 > -1)
                                            {
                                                if (informacje.Length > poz3 + 1)
                                                {
                                                    // Everything after the fourth separator is the XML,
                                                    // including any further semicolons.
                                                    string _licwapadmin = informacje.Substring(poz3 + 1);
                                                    if (!string.IsNullOrEmpty(_licwapadmin))
                                                    {
                                                        try
                                                        {
                                                            // If deserialization fails, the empty Licencja
                                                            // assigned just before remains, and zadania_wlasne
                                                            // keeps its earlier value.
                                                            System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(LicencjaWAPRO.Licencja));
                                                            licencja_baza.licwaproadmin = new LicencjaWAPRO.Licencja();
                                                            using (System.IO.TextReader reader = new System.IO.StringReader(_licwapadmin))
                                                            {
                                                                licencja_baza.licwaproadmin = (LicencjaWAPRO.Licencja)mySerializer.Deserialize(reader);
                                                            }
                                                            if (licencja_baza.licwaproadmin.wariant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PrestizPlus365
                                                                || licencja_baza.licwaproadmin.wariant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PrestizPlus)
                                                            {
                                                                if (_program == PELSANIA.RALSAVEL.ProductCodeId.WaproSetup)
                                                                    licencja_baza.zadania_wlasne = true;
                                                                else
                                                                    licencja_baza.zadania_wlasne = false;
                                                            }
                                                            else
                                                                licencja_baza.zadania_wlasne = false;
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The record is decoded, so validity is judged again with the same rule as the
                // cache check. If the ticks failed to parse, waznaDo stays MinValue and an active
                // flag then counts as having no expiry.
                stan = statusy.nieaktywny;
                if (licencja_baza.aktywna == true)
                {
                    if (licencja_baza.waznaDo >= DateTime.Now || licencja_baza.waznaDo <= new DateTime(2010, 1, 1))
                    {
                        return statusy.aktywny;
                    }
                }
                // The service is asked only if the last check is at least an hour old. The
                // timestamp is moved forward before the call, so a failed call is also not retried
                // for an hour while the entry keeps that timestamp.
                if (licencja_baza.ostSprawdzenie.AddHours(1) <= DateTime.Now)
                {
                    licencja_baza.ostSprawdzenie = DateTime.Now;

                    var licwapadmin = new PELSANIA.RALSAVEL.Administrator.WaproAdmin.License();
                    try
                    {
                        PELSANIA.RALSAVEL.Administrator.WaproAdmin.GetWaproDBaseLicInfo(_serwer, _baza_danych, false, _program, out licwapadmin);
                    }
                    catch (Exception ex)
                    {
                        // The service error is rethrown with the server, database and program
                        // added. The outer catch logs it and returns nieaktywny.
                        throw new Exception(ex.Message + " [" + _serwer + ", " + _baza_danych + ", false, " + _program.ToString() + "]");
                    }
                    // No license info, or info with an empty version, counts as inactive, and the
                    // cache entry is left as the database step set it.
                    if (licwapadmin == null)
                    {
                        return stan;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(licwapadmin.Version) == true)
                        {
                            return stan;
                        }
                    }
                    // A missing Stop becomes MinValue, which the later validity checks treat as no
                    // expiry.
                    licencja_baza.numer_licencji = licwapadmin.Number;
                    if (licwapadmin.Stop != null)
                        licencja_baza.waznaDo = licwapadmin.Stop.Value;
                    else
                        licencja_baza.waznaDo = DateTime.MinValue;
                    licencja_baza.aktywna = false;
                    // A demo license is reported as inactive and its number is shown as "DEMO".
                    if (licwapadmin.IsDemo)
                    {
                        licencja_baza.numer_licencji = "DEMO";
                        return stan;
                    }
                    switch (licwapadmin.State)
                    {
                        case PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseState.Wstepna:
                            // A preliminary license is active only while Stop is not yet past. A
                            // null Stop makes the lifted comparison false, so the license is
                            // inactive.
                            if (licwapadmin.Stop >= DateTime.Now)
                            {
                                stan = statusy.aktywny;
                                licencja_baza.aktywna = true;
                            }
                            else
                            {
                                stan = statusy.nieaktywny;
                                licencja_baza.aktywna = false;
                            }
                            if (licwapadmin.Variant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PrestizPlus365
                                || licwapadmin.Variant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PrestizPlus)
                            {
                                if (_program == PELSANIA.RALSAVEL.ProductCodeId.WaproSetup)
                                    licencja_baza.zadania_wlasne = true;
                                else
                                    licencja_baza.zadania_wlasne = false;
                            }
                            else
                                licencja_baza.zadania_wlasne = false;
                            break;
                        // A full license is active unless its Stop date has already passed; with
                        // no Stop it stays active.
                        case PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseState.Pelna:
                            stan = statusy.aktywny;
                            licencja_baza.aktywna = true;
                            if (licwapadmin.Stop != null)
                            {
                                if (licwapadmin.Stop < DateTime.Now)
                                {
                                    stan = statusy.nieaktywny;
                                    licencja_baza.aktywna = false;
                                }
                                else
                                {
                                    stan = statusy.aktywny;
                                    licencja_baza.aktywna = true;
                                }
                            }
                            if (licwapadmin.Variant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PrestizPlus365
                                || licwapadmin.Variant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PrestizPlus)
                            {
                                if (_program == PELSANIA.RALSAVEL.ProductCodeId.WaproSetup)
                                    licencja_baza.zadania_wlasne = true;
                                else
                                    licencja_baza.zadania_wlasne = false;
                            }
                            else
                                licencja_baza.zadania_wlasne = false;
                            break;
                        // A restricted license is always inactive, and its zadania_wlasne keeps
                        // its previous value.
                        case PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseState.Ograniczona:
                            stan = statusy.nieaktywny;
                            licencja_baza.aktywna = false;
                            break;
                        // A weekend license is active only with a Stop date that is still in the
                        // future; with no Stop it is inactive.
                        case PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseState.Wekendowa:
                            stan = statusy.nieaktywny;
                            licencja_baza.aktywna = false;
                            if (licwapadmin.Stop != null)
                            {
                                if (licwapadmin.Stop < DateTime.Now)
                                {
                                    stan = statusy.nieaktywny;
                                    licencja_baza.aktywna = false;
                                }
                                else
                                {
                                    stan = statusy.aktywny;
                                    licencja_baza.aktywna = true;
                                }
                            }
                            break;
                        default:
                            stan = statusy.nieaktywny;
                            licencja_baza.aktywna = false;
                            break;
                    }
                }

                // When the hourly refresh is skipped, this still holds nieaktywny, because every
                // active case returned earlier.
                return stan;
            }
            catch (Exception ex)
            {
                // Errors are logged at Information level, and the check reports inactive instead
                // of throwing.
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd podczas sprawdzania licencji: " + ex.Message, EventLogEntryType.Information);
                return statusy.nieaktywny;
            }
        }
    }
}

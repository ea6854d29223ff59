/*
 * Static entry points that a host program calls with plain string arguments to open job, schedule,
 * log and mail-settings dialogs, to create schedules, and to queue or delete mail records through
 * stored procedures. Most methods follow one sequence: parse the encrypt and trust-certificate
 * flags, pass the credentials to Data.inicjuj, derive an authentication flag from whether a login
 * was given, open a Data connection, run stan_uslugi.sprawdz_stan, load dbJOBS rows through an XPO
 * collection, then show a modal form. Errors are never rethrown to the caller; every method
 * catches them and shows the message in an Ostrzezenie dialog. The methods without the "2" suffix
 * only show a dialog asking for a program update.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using PELSANIA.RALSAVEL;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Holds no instance state, so each call builds and closes its own connection from the
    /// arguments it receives.
    /// </summary>
    public static class Uslugi
    {
        /// <summary>
        /// Runs once, before any other member of Uslugi executes, so AssemblyResolver.Init is in
        /// place before any public method body runs.
        /// </summary>
        static Uslugi()
        {
            AssemblyResolver.Init();
        }

        #region private static bool parse bool param

        /// <summary>
        /// Turns a numeric flag string into a bool: "1" and "-5" give true, "0" gives false, and
        /// null, "" or "yes" give false because TryParse fails.
        /// </summary>
        private static bool ParseBoolParam(string value)
        {
            return int.TryParse(value, out int iBool) && iBool != 0;
        }

        #endregion


        #region PUBLICZNA METODA WUS_ListaCzynnosci2
        /// <summary>
        /// Opens the job list dialog. If no server is given, the user picks one in WyborSerwera.
        /// Then the method connects, checks the service state and shows ListaZadan, either
        /// unfiltered or scoped to one database, product and company.
        /// </summary>
        public static void WUS_ListaCzynnosci2(string serwer, string baza, string prg_kod, string firma, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                // Every method here calls this before building any Data instance, passing the
                // login, password and the two parsed flags.
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                // True when no login is supplied; this flag, not the login itself, decides which
                // constructor arguments Data and the dialogs receive.
                bool uwierzytelnianieWind = string.IsNullOrEmpty(_login);
                
                // If the server picker closes without a server name, the application is told to
                // exit and nothing else runs. Otherwise both the server and the authentication
                // flag come from the dialog, overriding the value derived from the login.
                if (string.IsNullOrEmpty(serwer))
                { WyborSerwera ws = new WyborSerwera(); ws.ShowDialog(); if (string.IsNullOrEmpty(ws.serwer)) { Application.Exit(); return; } serwer = ws.serwer; uwierzytelnianieWind = ws.uwierzytelnianie; }

                // The connection is opened before the inner try, so a failure to open goes
                // straight to the outer catch without reaching the finally that closes it.
                Data dane = new Data(serwer, uwierzytelnianieWind, false); dane.MainDB.Open();

                // The inner try exists for its finally. Whatever happens in the dialogs, MainDB is
                // closed before the outer catch shows any error.
                try
                {
                    // Runs after the connection is open and before any dialog. If it throws, no
                    // form is shown and the message reaches the warning dialog.
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzytelnianieWind);


                    ListaZadan str;
                    // If any one of the three scope values is null or empty, the list opens
                    // without database, product or company scope.
                    if (string.IsNullOrEmpty(baza) || string.IsNullOrEmpty(prg_kod) || string.IsNullOrEmpty(firma))
                    {
                        str = new ListaZadan(serwer, uwierzytelnianieWind, dane);
                    }
                    else
                    {
                        // prg_kod and firma must be decimal integer strings here; for example
                        // "abc" makes Convert.ToInt32 throw FormatException, which ends in the
                        // warning dialog.
                        str = new ListaZadan(serwer, baza, uwierzytelnianieWind, Convert.ToInt32(prg_kod), Convert.ToInt32(firma), uzytkownik, dane);
                    }
                    str.ShowDialog();
                }
                catch { throw; }
                finally
                {
                    // Closes only MainDB; the units of work and forms created inside are not
                    // disposed here.
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those from the server picker or the forms, is reduced
                // to its Message text and shown modally; the caller gets no signal of failure.
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
            }
        }
        #endregion

        #region PUBLICZNE METODA WUS_ListaHarmonogramow

        #region private static string zwroc filtr db JOB

        /// <summary>
        /// Builds a criteria fragment that starts with " and " so callers can append it to their
        /// own category_id condition. A job matches if it is general and has no database or the
        /// given database, or if it is not general and matches database, product, company and
        /// either the parsed user or use_guid_user = false. The database GUID comes from
        /// Data.pobierz_baze, which is called twice with the same arguments.
        /// </summary>
        private static string zwroc_filtr_dbJOB(string _serwer, string _baza, bool _uwierzytelnianieWind, string _prg_kod, string _firma, string _uzytkownik, DevExpress.Xpo.Session _sesja)
        {
            // An unparsable or null user string becomes Guid.Empty, so the user branch then
            // matches only rows whose guid_user equals Guid.Empty or whose use_guid_user is false.
            Guid user; if (Guid.TryParse(_uzytkownik, out user) == false) { user = Guid.Empty; }

            // Example: with prg_kod "5", firma "2" and database GUID G, the fragment reads " and
            // ((general = true and (database_guid is null or database_guid = 'G')) or (general =
            // false and database_guid = 'G' and prg_kod = 5 and company_id = 2 and (guid_user =
            // '<user>' or use_guid_user = false)))". The numbers pass through Convert.ToInt32, so
            // non-numeric input throws before any query.
            return " and " + "((general = true and (database_guid is null or database_guid = '" + Data.pobierz_baze(_baza, _sesja, _serwer, _uwierzytelnianieWind, false).database_guid.ToString() + "'))" + " or (general = false and database_guid = '" + Data.pobierz_baze(_baza, _sesja, _serwer, _uwierzytelnianieWind, false).database_guid.ToString() + "' and prg_kod = " + Convert.ToInt32(_prg_kod).ToString() + " and company_id = " + Convert.ToInt32(_firma).ToString() + " and (guid_user = '" + user.ToString() + "' or use_guid_user = false)))";
        }
        #endregion

        /// <summary>
        /// Shows the schedule list for the first job in the given category that passes the
        /// database, product, company and user filter. Connection handling and error reporting
        /// follow the same pattern as WUS_ListaCzynnosci2, but without a server picker.
        /// </summary>
        public static void WUS_ListaHarmonogramow2(string serwer, string baza, string prg_kod, string firma, string id_zadania, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzytelnienieWind = string.IsNullOrEmpty(_login);
                // The server argument is used as given; unlike WUS_ListaCzynnosci2, there is no
                // fallback dialog when it is empty.
                Data dane = new Data(serwer, uwierzytelnienieWind, false); dane.MainDB.Open();

                try
                {
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzytelnienieWind);

                    // Each call gets a fresh unit of work from MainDB, so the loaded jobs and
                    // anything created through job.Session belong to that unit of work.
                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS> job = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS>(dane.MainDB.GetNewUnitOfWork());
                    // id_zadania is matched against category_id, not job_id. The filter is built
                    // before the scope check below, so zwroc_filtr_dbJOB converts prg_kod and
                    // firma whichever branch is taken.
                    job.CriteriaString = "category_id = " + Convert.ToInt32(id_zadania) + zwroc_filtr_dbJOB(serwer, baza, uwierzytelnienieWind, prg_kod, firma, uzytkownik, job.Session);

                    ListaHarmonogramow lh;
                    // Same rule as in WUS_ListaCzynnosci2: one empty scope value selects the
                    // unscoped constructor.
                    if (string.IsNullOrEmpty(baza) || string.IsNullOrEmpty(prg_kod) || string.IsNullOrEmpty(firma))
                    {
                        // First loads the collection on demand. If no job matches, it throws
                        // InvalidOperationException, which the outer catch turns into a warning.
                        lh = new ListaHarmonogramow(serwer, uwierzytelnienieWind, job.First(), false);
                    }
                    else
                    {
                        // The scoped form receives the database object from pobierz_baze and
                        // prg_kod cast to ProductCodeId. The cast does not check that the integer
                        // is a defined member of the enum.
                        lh = new ListaHarmonogramow(serwer, uwierzytelnienieWind, job.First(), Data.pobierz_baze(baza, job.Session, serwer, uwierzytelnienieWind, false), (ProductCodeId)Convert.ToInt32(prg_kod), Convert.ToInt32(firma), uzytkownik);
                    }
                    lh.ShowDialog();
                }
                catch { throw; }
                finally
                {
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
            }
        }
        #endregion

        #region PUBLICZNA METODA WUS_UtworzKlucz
        /// <summary>
        /// Calls nadajklucz on the job whose job_id equals id_zadania. The call runs only when
        /// exactly one row comes back; otherwise the method reports "Nie znaleziono zadania!"
        /// through the warning dialog.
        /// </summary>
        public static void WUS_UtworzKlucz2(string serwer, string id_zadania, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzytelnienie = string.IsNullOrEmpty(_login);
                Data dane = new Data(serwer, uwierzytelnienie, false); dane.MainDB.Open();

                try
                {
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzytelnienie);

                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS> job = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS>(dane.MainDB.GetNewUnitOfWork());
                    // Here the lookup is by job_id rather than category, and no database, product
                    // or user filter is applied.
                    job.CriteriaString = "job_id = " + Convert.ToInt32(id_zadania);
                    // Reload followed by Load forces the collection to fetch from the data store
                    // now, before it is counted.
                    job.Reload(); job.Load();

                    // ToList is called twice, so the count and the element come from two
                    // enumerations of the same loaded collection.
                    if (job.ToList().Count == 1)
                    {
                        job.ToList().First().nadajklucz();
                    }
                    else { throw new Exception("Nie znaleziono zadania!"); }
                }
                catch { throw; }
                finally 
                {
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
            }
        }

        #endregion

        #region PUBLICZNA METODA WUS_PokazListeZaplanowanych
        /// <summary>
        /// Shows ListaEtapow for the first filtered job in the category. The lookup, branch rule
        /// and error handling match WUS_ListaHarmonogramow2; only the form and its trailing false
        /// argument differ.
        /// </summary>
        public static void WUS_PokazListeZaplanowanych2(string serwer, string baza, string prg_kod, string firma, string id_zadania, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzytelnienieWind = string.IsNullOrEmpty(_login);
                Data dane = new Data(serwer, uwierzytelnienieWind, false); dane.MainDB.Open();

                try
                {
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzytelnienieWind);

                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS> job = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS>(dane.MainDB.GetNewUnitOfWork());
                    // The same category-plus-filter criteria as the other dialog methods, so all
                    // of them pick the same "first" job for the same arguments.
                    job.CriteriaString = "category_id = " + Convert.ToInt32(id_zadania) + zwroc_filtr_dbJOB(serwer, baza, uwierzytelnienieWind, prg_kod, firma, uzytkownik, job.Session);

                    ListaEtapow lh;
                    if (string.IsNullOrEmpty(baza) || string.IsNullOrEmpty(prg_kod) || string.IsNullOrEmpty(firma))
                    {
                        lh = new ListaEtapow(serwer, uwierzytelnienieWind, job.First(), false);
                    }
                    else
                    {
                        // The final false is passed to the scoped ListaEtapow constructor as well
                        // as the unscoped one.
                        lh = new ListaEtapow(serwer, uwierzytelnienieWind, job.First(), Data.pobierz_baze(baza, job.Session, serwer, uwierzytelnienieWind, false), (ProductCodeId)Convert.ToInt32(prg_kod), Convert.ToInt32(firma), uzytkownik, false);
                    }
                    lh.ShowDialog();
                }
                catch { throw; }
                finally
                {
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
            }
        }
        #endregion

        #region PUBLICZNA METODA WUS_PokazLog
        /// <summary>
        /// Opens the Log form for the first filtered job in the category. Note the different
        /// argument order: the job comes first, and the server and authentication flag come last in
        /// both constructors.
        /// </summary>
        public static void WUS_PokazLog2(string serwer, string baza, string prg_kod, string firma, string id_zadania, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzytelnienieWind = string.IsNullOrEmpty(_login);
                Data dane = new Data(serwer, uwierzytelnienieWind, false); dane.MainDB.Open();

                try
                {
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzytelnienieWind);

                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS> job = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS>(dane.MainDB.GetNewUnitOfWork());
                    // If several jobs pass the filter, only the first in collection order is
                    // shown; this criteria string sets no sort order.
                    job.CriteriaString = "category_id = " + Convert.ToInt32(id_zadania) + zwroc_filtr_dbJOB(serwer, baza, uwierzytelnienieWind, prg_kod, firma, uzytkownik, job.Session);

                    Log lh;
                    if (string.IsNullOrEmpty(baza) || string.IsNullOrEmpty(prg_kod) || string.IsNullOrEmpty(firma))
                    {
                        lh = new Log(job.First(), serwer, uwierzytelnienieWind, false);
                    }
                    else
                    {
                        // The scoped constructor receives the user string unparsed, unlike the
                        // criteria builder, which parses it into a Guid.
                        lh = new Log(job.First(), Data.pobierz_baze(baza, job.Session, serwer, uwierzytelnienieWind, false), (ProductCodeId)Convert.ToInt32(prg_kod), Convert.ToInt32(firma), uzytkownik, serwer, uwierzytelnienieWind);
                    }
                    lh.ShowDialog();
                }
                catch { throw; }
                finally
                {
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
            }
        }
        #endregion

        #region PUBLICZNA METODA WUS_KonfiguracjaOperatora
        /// <summary>
        /// Opens the mail-configuration form for the first filtered job in the category. First it
        /// makes sure the job's dbJOBMAILCONFIG collection has an entry for this company, database
        /// and product (and user, for per-user jobs). If none exists, it adds one with enabled set
        /// to true.
        /// </summary>
        public static void WUS_KonfiguracjaOperatora2(string serwer, string baza, string prg_kod, string firma, string id_zadania, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzyt = string.IsNullOrEmpty(_login);
                Data dane = new Data(serwer, uwierzyt, false); dane.MainDB.Open();

                try
                {
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzyt);

                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS> col = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS>(dane.MainDB.GetNewUnitOfWork());
                    col.CriteriaString = "category_id = " + Convert.ToInt32(id_zadania) + zwroc_filtr_dbJOB(serwer, baza, uwierzyt, prg_kod, firma, uzytkownik, col.Session);

                    // The one job every later step works on; an empty result throws here, before
                    // any config entry is touched.
                    WAPRO_UPDATE.dbJOBS job = col.First();

                    // Loads the child configuration rows up front so the FindAll searches below
                    // run over fetched data.
                    job.dbJOBMAILCONFIGCollection.Load();

                    // The new Guid() value is overwritten by TryParse either way; on failure the
                    // user becomes Guid.Empty, the same fallback the criteria builder uses.
                    Guid guid_user = new Guid(); if (Guid.TryParse(uzytkownik, out guid_user) == false) { guid_user = Guid.Empty; }

                    // use_guid_user on the job decides whether configuration entries are kept per
                    // company, database and product, or additionally per user.
                    if (job.use_guid_user == false)
                    {
                        // pobierz_baze runs once for each existing entry inside the predicate, and
                        // the database check uses == on the returned object. A new entry is added
                        // only when the count is zero, so repeated calls do not add duplicates for
                        // the same key.
                        if (job.dbJOBMAILCONFIGCollection.ToList().FindAll(delegate(WAPRO_UPDATE.dbJOBMAILCONFIG en) { return en.company_id == Convert.ToInt32(firma) && en.database_guid == Data.pobierz_baze(baza, col.Session, serwer, uwierzyt, false) && (int)en.prg_kod == Convert.ToInt32(prg_kod); }).Count == 0)
                        {
                            WAPRO_UPDATE.dbJOBMAILCONFIG dbJOBMAILCONFIG = new WAPRO_UPDATE.dbJOBMAILCONFIG(job.Session);
                            dbJOBMAILCONFIG.enabled = true;
                            dbJOBMAILCONFIG.company_id = Convert.ToInt32(firma);
                            dbJOBMAILCONFIG.prg_kod = (ProductCodeId)Convert.ToInt32(prg_kod);
                            dbJOBMAILCONFIG.database_guid = Data.pobierz_baze(baza, col.Session, serwer, uwierzyt, false);
                            job.dbJOBMAILCONFIGCollection.Add(dbJOBMAILCONFIG);
                        }
                    }
                    else
                    {
                        // Same check as the branch above, with guid_user as a fourth key. Two
                        // users of the same company and database therefore each get their own
                        // entry.
                        if (job.dbJOBMAILCONFIGCollection.ToList().FindAll(delegate(WAPRO_UPDATE.dbJOBMAILCONFIG en) { return en.company_id == Convert.ToInt32(firma) && en.database_guid == Data.pobierz_baze(baza, col.Session, serwer, uwierzyt, false) && (int)en.prg_kod == Convert.ToInt32(prg_kod) && en.guid_user == guid_user; }).Count == 0)
                        {
                            WAPRO_UPDATE.dbJOBMAILCONFIG dbJOBMAILCONFIG = new WAPRO_UPDATE.dbJOBMAILCONFIG(job.Session);
                            dbJOBMAILCONFIG.enabled = true;
                            dbJOBMAILCONFIG.company_id = Convert.ToInt32(firma);
                            dbJOBMAILCONFIG.prg_kod = (ProductCodeId)Convert.ToInt32(prg_kod);
                            dbJOBMAILCONFIG.database_guid = Data.pobierz_baze(baza, col.Session, serwer, uwierzyt, false);
                            dbJOBMAILCONFIG.guid_user = guid_user;
                            job.dbJOBMAILCONFIGCollection.Add(dbJOBMAILCONFIG);
                        }
                    }

                    // The lookup uses company, database and product, plus the operator for
                    // per-operator jobs, and returns the first entry that matches.
                    Konfiguracja form = new Konfiguracja(job.dbJOBMAILCONFIGCollection.ToList().Find(delegate(WAPRO_UPDATE.dbJOBMAILCONFIG en) { return en.company_id == Convert.ToInt32(firma) && en.database_guid == Data.pobierz_baze(baza, col.Session, serwer, uwierzyt, false) && (int)en.prg_kod == Convert.ToInt32(prg_kod) && (job.use_guid_user == false || en.guid_user == guid_user); }));
                    form.ShowDialog();
                }
                catch { throw; }
                finally
                {
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
            }

        }
        #endregion

        #region PUBLICZNA METODA WUS_ZaplanujHarmonogram
        /// <summary>
        /// Creates an unsaved one-time schedule for the first filtered job in the category, lets
        /// the user edit it in Harmonogram, and returns the new schedule_id as a string if the form
        /// was confirmed. It returns "" on cancel or on any error.
        /// </summary>
        public static string WUS_ZaplanujHarmonogram2(string serwer, string baza, string prg_kod, string firma, string id_zadania, string operacja, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                string kod_operacji = "";
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));
                // The parsed user is stored on the schedule; an invalid string gives Guid.Empty,
                // and no error is raised.
                Guid user; if (Guid.TryParse(uzytkownik, out user) == false) { user = Guid.Empty; }
                bool uwierzytelnianieWind = string.IsNullOrEmpty(_login);

                Data dane = new Data(serwer, uwierzytelnianieWind, false);
                dane.MainDB.Open();

                try
                {
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzytelnianieWind);

                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS> job = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS>(dane.MainDB.GetNewUnitOfWork());
                    job.CriteriaString = "category_id = " + Convert.ToInt32(id_zadania) + zwroc_filtr_dbJOB(serwer, baza, uwierzytelnianieWind, prg_kod, firma, uzytkownik, job.Session);

                    WAPRO_UPDATE.dbJOBS zadanie = job.First();

                    // Loads every command type in the job's session; the matching one is picked in
                    // memory by its numeric code further down.
                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBCOMMANDTYPE> command_type = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBCOMMANDTYPE>(zadanie.Session);

                    WAPRO_UPDATE.dbSCHEDULES schedule = new WAPRO_UPDATE.dbSCHEDULES(zadanie.Session);
                    schedule.schedule_uid = Guid.NewGuid();
                    // Each time is truncated to the whole minute and moved five minutes ahead.
                    // Example: at 14:37:52 the start becomes 14:42:00 today, and the end becomes
                    // 14:42:00 on the same date one year later.
                    schedule.active_end_date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0).AddYears(1).AddMinutes(5);
                    schedule.active_start_date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0).AddMinutes(5);
                    schedule.active_start_time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0).AddMinutes(5);
                    schedule.date_created = System.DateTime.Now;
                    schedule.date_modified = System.DateTime.Now;
                    schedule.enabled = true;
                    schedule.fr = true;
                    schedule.freq_interval = 1;
                    // Jednorazowo (0) marks this schedule as one-time; specific_schedule true and
                    // do_skip false also set it apart from the daily variant below.
                    schedule.freq_type = Czestotliwosci.Jednorazowo;
                    schedule.mon = true;
                    schedule.month_day = 1;
                    schedule.never_ends = true;
                    schedule.sat = true;
                    schedule.sun = true;
                    schedule.th = true;
                    schedule.tu = true;
                    schedule.wen = true;
                    schedule.specific_schedule = true;
                    schedule.do_skip = false;
                    schedule.name = zadanie.job_name;
                    kod_operacji = operacja;
                    int op = Convert.ToInt32(kod_operacji);
                    // operacja must parse as an integer; its value selects the command type whose
                    // command_type field equals it. When nothing matches, Find returns null and
                    // that null is assigned.
                    schedule.command_type = command_type.ToList().Find(delegate(WAPRO_UPDATE.dbJOBCOMMANDTYPE en) { return en.command_type == op; });
                    schedule.company_id = Convert.ToInt32(firma);
                    schedule.database_guid = Data.pobierz_baze(baza, job.Session, serwer, uwierzytelnianieWind, false);
                    schedule.prg_kod = (ProductCodeId)Convert.ToInt32(prg_kod);
                    schedule.guid_user = user;

                    // The form receives both the job and the unsaved schedule, and the result is
                    // read from its zatwierdzono flag once it closes.
                    Harmonogram form = new Harmonogram(zadanie, schedule);
                    form.ShowDialog();

                    // A cancelled form returns "" without touching the schedule object here; the
                    // assignment to kod_operacji only supplies the returned value.
                    if (form.zatwierdzono == false) { return kod_operacji = ""; }
                    else
                    {
                        // Reload re-reads the schedule from the data store before schedule_id is
                        // read, so the returned value is the stored one rather than the in-memory
                        // default.
                        schedule.Reload();
                        return kod_operacji = schedule.schedule_id.ToString();
                    }
                }
                catch { throw; }
                finally
                {
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
                return "";
            }
        }
        #endregion

        #region PUBLICZNA METODA WUS_ZaplanujHarmonogramCykliczny
        /// <summary>
        /// Creates a daily recurring schedule for the job whose job_id equals id_zadania, using
        /// command type 9. If no command type 9 exists, it raises "Brak command type 9". It returns
        /// the new schedule_id after confirmation, or "" otherwise.
        /// </summary>
        public static string WUS_ZaplanujHarmonogramCykliczny2(string serwer, string baza, string prg_kod, string firma, string id_zadania, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                string kod_operacji = "";

                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                Guid user; if (Guid.TryParse(uzytkownik, out user) == false) { user = Guid.Empty; }
                bool uwierzytelnianieWind = string.IsNullOrEmpty(_login);

                Data dane = new Data(serwer, uwierzytelnianieWind, false);
                dane.MainDB.Open();

                try
                {
                    stan_uslugi.sprawdz_stan(dane, serwer, uwierzytelnianieWind);

                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS> job = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBS>(dane.MainDB.GetNewUnitOfWork());
                    // Unlike WUS_ZaplanujHarmonogram2, this looks the job up by job_id with no
                    // category or scope filter, although database, product, company and user are
                    // still written to the schedule.
                    job.CriteriaString = "job_id = " + Convert.ToInt32(id_zadania);

                    // Throws InvalidOperationException when no job has this id; the outer catch
                    // then returns "".
                    WAPRO_UPDATE.dbJOBS zadanie = job.First();

                    DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBCOMMANDTYPE> command_type = new DevExpress.Xpo.XPCollection<WAPRO_UPDATE.dbJOBCOMMANDTYPE>(zadanie.Session);

                    WAPRO_UPDATE.dbSCHEDULES schedule = new WAPRO_UPDATE.dbSCHEDULES(zadanie.Session);
                    schedule.schedule_uid = Guid.NewGuid();
                    schedule.active_end_date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0).AddYears(1).AddMinutes(5);
                    schedule.active_start_date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0).AddMinutes(5);
                    schedule.active_start_time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0).AddMinutes(5);
                    schedule.date_created = System.DateTime.Now;
                    schedule.date_modified = System.DateTime.Now;
                    schedule.enabled = true;
                    schedule.fr = true;
                    schedule.freq_interval = 1;
                    // Dni (3) with freq_interval 1 makes this a once-a-day schedule, the main
                    // difference from the one-time variant along with specific_schedule false and
                    // do_skip true.
                    schedule.freq_type = Czestotliwosci.Dni;
                    schedule.mon = true;
                    schedule.month_day = 1;
                    schedule.never_ends = true;
                    schedule.specific_schedule = false;
                    schedule.sat = true;
                    schedule.sun = true;
                    schedule.th = true;
                    schedule.tu = true;
                    schedule.wen = true;
                    schedule.do_skip = true;
                    // C# has no octal literals, so 09 is the decimal integer 9, the code named in
                    // the error message below.
                    int op = 09;

                    schedule.command_type = command_type.ToList().Find(delegate(WAPRO_UPDATE.dbJOBCOMMANDTYPE en) { return en.command_type == op; });
                    // Here a missing command type stops the method before the form opens, so the
                    // user is never shown a schedule without a command type.
                    if (schedule.command_type == null)
                    {
                        throw new Exception("Brak command type 9");
                    }
                    schedule.company_id = Convert.ToInt32(firma);
                    schedule.database_guid = Data.pobierz_baze(baza, job.Session, serwer, uwierzytelnianieWind, false);
                    schedule.prg_kod = (ProductCodeId)Convert.ToInt32(prg_kod);
                    schedule.guid_user = user;
                    schedule.name = zadanie.job_name;

                    Harmonogram form = new Harmonogram(zadanie, schedule);
                    form.ShowDialog();

                    if (form.zatwierdzono == false) { return kod_operacji = ""; }
                    else
                    {
                        schedule.Reload();
                        return kod_operacji = schedule.schedule_id.ToString();
                    }
                }
                catch { throw; }
                finally
                {
                    dane.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
                return "";
            }
        }
        #endregion

        #region PUBLICZNA METODA WUS_ZaplanujEmail
        public static string WUS_ZaplanujEmail2(string serwer, string operacja, string nazwa_bazy, string prg_kod, string id_firmy, string id_dokumentu, string id_Edokumentu, string typ_konta, string id_uzytkownika, string wyslijdo, string wyslijdw, string temat, string tresc, string id_harmonogramu, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzytelnianieWind = string.IsNullOrEmpty(_login);
                // Converted before the connection is built: null gives 0, while "" or non-numeric
                // text throws and the method returns "0".
                int id_harm = Convert.ToInt32(id_harmonogramu);
                // The using blocks dispose the command and then the connection on every exit path,
                // including the early return inside them.
                using (SqlConnection current = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", serwer, uwierzytelnianieWind)))
                {
                    using (SqlCommand curr = new SqlCommand("WAPROERP_US_Job_zaplanuj_mail", current))
                    {
                        curr.CommandType = System.Data.CommandType.StoredProcedure;
                        // Every input is passed as the string it arrived in, so each parameter's
                        // SQL type is inferred from a .NET string. Any conversion to numbers
                        // happens inside the stored procedure.
                        SqlParameter pCom = new SqlParameter("@polecenie", operacja)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom);

                        SqlParameter pCom1 = new SqlParameter("@nazwa_bazy", nazwa_bazy)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom1);

                        SqlParameter pCom2 = new SqlParameter("@prg_kod", prg_kod)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom2);

                        SqlParameter pCom3 = new SqlParameter("@id_firmy", id_firmy)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom3);

                        SqlParameter pCom4 = new SqlParameter("@id_dokumentu", id_dokumentu)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom4);

                        SqlParameter pCom5 = new SqlParameter("@id_Edokumentu", id_Edokumentu)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom5);

                        SqlParameter pCom6 = new SqlParameter("@typ_konta", typ_konta)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom6);

                        SqlParameter pCom7 = new SqlParameter("@id_uzytkownika", id_uzytkownika)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom7);

                        SqlParameter pCom8 = new SqlParameter("@wyslijdo", wyslijdo)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom8);

                        SqlParameter pCom9 = new SqlParameter("@wyslijdw", wyslijdw)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom9);

                        SqlParameter pCom10 = new SqlParameter("@temat", temat)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom10);

                        SqlParameter pCom11 = new SqlParameter("@tresc", tresc)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom11);

                        // The only output parameter; it is typed Int so the procedure can return
                        // the new mail id through it.
                        SqlParameter pCom12 = new SqlParameter("@id_mail", SqlDbType.Int)
                        { Direction = ParameterDirection.Output };
                        curr.Parameters.Add(pCom12);

                        SqlParameter pCom14 = new SqlParameter("@guid_user", uzytkownik)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom14);

                        // When the schedule id is 0, @id_harmonogramu is left out entirely, so the
                        // procedure's own default for that parameter applies.
                        if (id_harm != 0)
                        {
                            SqlParameter pCom13 = new SqlParameter("@id_harmonogramu", (object)id_harm)
                            { Direction = ParameterDirection.Input };
                            curr.Parameters.Add(pCom13);
                        }

                        current.Open();
                        // The connection opens only after all parameters are built, so an argument
                        // error never opens a connection.
                        curr.ExecuteNonQuery();
                        // If the procedure leaves @id_mail as NULL, Value is DBNull and ToString
                        // yields "", which is what the caller receives.
                        string id_mail = curr.Parameters["@id_mail"].Value.ToString();
                        return id_mail;

                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
                // The caller can tell a failure from a queued mail because failures return "0",
                // while success returns the procedure's id.
                return "0";
            }
        }
        #endregion

        #region PUBLICZNA METODA WUS_UsunEmail
        /// <summary>
        /// Calls the WAPROERP_US_Job_usun_mail stored procedure with the command, database name,
        /// product, company, document and user, all as strings. It returns "1" when the call
        /// completes and "0" after showing any error.
        /// </summary>
        public static string WUS_UsunEmail2(string serwer, string operacja, string nazwa_bazy, string prg_kod, string id_firmy, string id_dokumentu, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzytelnianieWind = string.IsNullOrEmpty(_login);
                using (SqlConnection current = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", serwer, uwierzytelnianieWind)))
                {
                    using (SqlCommand curr = new SqlCommand("WAPROERP_US_Job_usun_mail", current))
                    {
                        curr.CommandType = System.Data.CommandType.StoredProcedure;
                        SqlParameter pCom = new SqlParameter("@polecenie", operacja)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom);

                        SqlParameter pCom1 = new SqlParameter("@nazwa_bazy", nazwa_bazy)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom1);

                        SqlParameter pCom2 = new SqlParameter("@prg_kod", prg_kod)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom2);

                        SqlParameter pCom3 = new SqlParameter("@id_firmy", id_firmy)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom3);

                        SqlParameter pCom4 = new SqlParameter("@id_dokumentu", id_dokumentu)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom4);

                        SqlParameter pCom5 = new SqlParameter("@guid_user", uzytkownik)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom5);

                        current.Open();
                        curr.ExecuteNonQuery();

                        // "1" only means ExecuteNonQuery did not throw; the procedure's row count
                        // and results are not inspected.
                        return "1";
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
                return "0";
            }
        }

        #endregion

        #region PUBLICZNA METODA WUS_DodajZalacznik
        public static string WUS_DodajZalacznik2(string serwer, string operacja, string nazwa_bazy, string prg_kod, string id_firmy, string id_dokumentu, string id_Edokumentu, string uzytkownik, string _login, string _haslo, string _encrypt, string _trustCert)
        {
            try
            {
                Data.inicjuj(_login, _haslo, ParseBoolParam(_encrypt), ParseBoolParam(_trustCert));

                bool uwierzytelnianieWind = string.IsNullOrEmpty(_login);
                using (SqlConnection current = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", serwer, uwierzytelnianieWind)))
                {
                    using (SqlCommand curr = new SqlCommand("WAPROERP_US_Job_dodaj_zalacznik", current))
                    {
                        curr.CommandType = System.Data.CommandType.StoredProcedure;
                        SqlParameter pCom = new SqlParameter("@polecenie", operacja)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom);

                        SqlParameter pCom1 = new SqlParameter("@nazwa_bazy", nazwa_bazy)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom1);

                        SqlParameter pCom2 = new SqlParameter("@prg_kod", prg_kod)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom2);

                        SqlParameter pCom3 = new SqlParameter("@id_firmy", id_firmy)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom3);

                        SqlParameter pCom4 = new SqlParameter("@id_dokumentu", id_dokumentu)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom4);

                        SqlParameter pCom5 = new SqlParameter("@id_Edokumentu", id_Edokumentu)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom5);

                        SqlParameter pCom6 = new SqlParameter("@guid_user", uzytkownik)
                        { Direction = ParameterDirection.Input };
                        curr.Parameters.Add(pCom6);

                        current.Open();
                        curr.ExecuteNonQuery();

                        // As with the delete call, success is only the absence of an exception.
                        return "1";
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostr = new Ostrzezenie(ex.Message); ostr.ShowDialog();
                return "0";
            }
        }

        #endregion

        /// <summary>
        /// Frequency values stored in dbSCHEDULES.freq_type; the scheduling methods here use
        /// Jednorazowo and Dni. The explicit numbers keep each member's value fixed if the list is
        /// reordered; Sekundy is 6 although it is the shortest unit.
        /// </summary>
        public enum Czestotliwosci
        {
            [Description("jednorazowo")]
            Jednorazowo = 0,
            [Description("minuty")]
            Minuty = 1,
            [Description("godziny")]
            Godziny = 2,
            [Description("dni")]
            Dni = 3,
            [Description("tydzień")]
            Tygodnie = 4,
            [Description("miesiące")]
            Miesiace = 5,
            [Description("sekundy")]
            Sekundy = 6
        }

        /// <summary>Job kinds the schedule builder (dbSCHEDULES.obsluz) singles out, as job categories.</summary>
        public static class JobTypes
        {
            /// <summary>
            /// A const alias of the category member, so code can refer to it as
            /// Uslugi.JobTypes.IF_LOCAL without naming the category type.
            /// </summary>
            public const WAPRO_UPDATE.dbJOBCATEGORY.Kategorie IF_LOCAL = WAPRO_UPDATE.dbJOBCATEGORY.Kategorie.IF_LOCAL;
        }

        #region PUBLICZNA METODA WUS_ZarzadzanieUslugami

        /// <summary>
        /// Starts the zarzadzanieUslugamiWin.exe program from a subfolder of
        /// WAPROProduct.CommonPath and blocks the calling thread until that process exits.
        /// </summary>
        public static void WUS_ZarzadzanieUslugami(string serwer)
        {
            try
            {
                // The path is built with Path.Combine in two steps: the common path, then the
                // fixed folder name, then the executable name.
                Process p = Process.Start(Path.Combine(Path.Combine(WAPROProduct.CommonPath, "WAPRO Czynnosci automatyczne"), "zarzadzanieUslugamiWin.exe"));
                // Because of WaitForExit, the host stays blocked for as long as the started
                // program runs; a missing file or a start failure goes to the warning dialog
                // instead.
                p.WaitForExit();
            }
            catch (Exception ex)
            {
                Ostrzezenie div = new Ostrzezenie(ex.Message); div.ShowDialog();
            }

        }
        #endregion

        #region PUBLICZNA METODA WUS_ZakodujHaslo

        /// <summary>
        /// Encrypts a password with Cryptography.Encrypt and the fixed key literal, after requiring
        /// at least three characters. Rejected or failed input shows a warning and returns "", so
        /// callers must treat "" as failure.
        /// </summary>
        public static string WUS_ZakodujHaslo(string _haslo)
        {
            try
            {
                // The checks throw only so that the shared catch shows the message; for example
                // "ab" passes this check, fails the length check, and the method returns "".
                if (string.IsNullOrEmpty(_haslo))
                {
                    throw new Exception("Hasło nie może być puste");
                }

                if (_haslo.Length < 3)
                {
                    throw new Exception("Hasło musi mieć przynajmniej trzy znaki");
                }

                // Each call uses the same key literal, so WUS_ZdekodujHaslo below can reverse the
                // result.
                return Cryptography.Encrypt(_haslo, "<ENCRYPTION_KEY>");
            }
            catch (Exception ex)
            {
                Ostrzezenie div = new Ostrzezenie(ex.Message); div.ShowDialog();
                return "";
            }

        }
        #endregion

        #region PUBLICZNA METODA WUS_ZdekodujHaslo
        /// <summary>
        /// Reverses WUS_ZakodujHaslo using the same key literal, applying the same emptiness and
        /// three-character checks to the encrypted text before decrypting it.
        /// </summary>
        public static string WUS_ZdekodujHaslo(string _haslo)
        {
            try
            {
                if (string.IsNullOrEmpty(_haslo))
                {
                    throw new Exception("Hasło nie może być puste");
                }

                if (_haslo.Length < 3)
                {
                    throw new Exception("Hasło musi mieć przynajmniej trzy znaki");
                }

                // Any error from Decrypt, for example on text that was not produced by the
                // encoder, ends in the warning dialog and an empty result.
                return Cryptography.Decrypt(_haslo, "<ENCRYPTION_KEY>");
            }
            catch (Exception ex)
            {
                Ostrzezenie div = new Ostrzezenie(ex.Message); div.ShowDialog();
                return "";
            }
        }
        #endregion

        #region PUBLICZNA METODA WUS_ListaCzynnosci
        /// <summary>
        /// This and the following overloads without the "2" suffix take an uwierzytelnienie string
        /// instead of a login, password and flags. They do nothing except show a modal notice
        /// asking for a program update.
        /// </summary>
        public static void WUS_ListaCzynnosci(string serwer, string baza, string uwierzytelnienie, string prg_kod, string firma, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog();
        }
        #endregion

        #region PUBLICZNE METODY WUS_ListaHarmonogramow
        public static void WUS_ListaHarmonogramow(string serwer, string baza, string uwierzytelnienie, string prg_kod, string firma, string id_zadania, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog();
        }
        #endregion

        #region PUBLICZNA METODA WUS_UtworzKlucz
        public static void WUS_UtworzKlucz(string serwer, string uwierzytelnienie, string id_zadania)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog();
        }
        #endregion

        #region PUBLICZNA METODA WUS_PokazListeZaplanowanych
        public static void WUS_PokazListeZaplanowanych(string serwer, string baza, string uwierzytelnienie, string prg_kod, string firma, string id_zadania, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog();
        }
        #endregion

        #region PUBLICZNA METODA WUS_PokazLog
        public static void WUS_PokazLog(string serwer, string baza, string uwierzytelnienie, string prg_kod, string firma, string id_zadania, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog();
        }
        #endregion

        #region PUBLICZNA METODA WUS_KonfiguracjaOperatora
        public static void WUS_KonfiguracjaOperatora(string serwer, string baza, string uwierzytelnienie, string prg_kod, string firma, string id_zadania, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog();
        }

        #endregion

        #region PUBLICZNA METODA WUS_ZaplanujHarmonogram
        /// <summary>
        /// Legacy overloads that return a string return "0" after the notice. The "2" scheduling
        /// methods return "" on failure instead, so a caller checking for "" will not see this
        /// case.
        /// </summary>
        public static string WUS_ZaplanujHarmonogram(string serwer, string baza, string uwierzytelnienie, string prg_kod, string firma, string id_zadania, string operacja, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog(); return "0";
        }
        #endregion

        #region PUBLICZNA METODA WUS_ZaplanujHarmonogramCykliczny
        public static string WUS_ZaplanujHarmonogramCykliczny(string serwer, string baza, string uwierzytelnienie, string prg_kod, string firma, string id_zadania, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog(); return "0";
        }

        #endregion

        #region PUBLICZNA METODA WUS_ZaplanujEmail
        /// <summary>
        /// Same notice and "0" result as the other legacy overloads; no stored procedure is called
        /// and no connection is opened.
        /// </summary>
        public static string WUS_ZaplanujEmail(string serwer, string uwierzytelnienie, string operacja, string nazwa_bazy, string prg_kod, string id_firmy, string id_dokumentu, string id_Edokumentu, string typ_konta, string id_uzytkownika, string wyslijdo, string wyslijdw, string temat, string tresc, string id_harmonogramu, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog(); return "0";
        }
        #endregion

        #region PUBLICZNA METODA WUS_UsunEmail
        public static string WUS_UsunEmail(string serwer, string uwierzytelnienie, string operacja, string nazwa_bazy, string prg_kod, string id_firmy, string id_dokumentu, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog(); return "0";
        }

        #endregion

        #region PUBLICZNA METODA WUS_DodajZalacznik
        public static string WUS_DodajZalacznik(string serwer, string uwierzytelnienie, string operacja, string nazwa_bazy, string prg_kod, string id_firmy, string id_dokumentu, string id_Edokumentu, string uzytkownik)
        {
            Ostrzezenie ostr = new Ostrzezenie("Aby korzystać z modułu WAPRO czynności automatyczne, zaktualizuj program do wersji 9.00.0 lub wyższej."); ostr.ShowDialog(); return "0";
        }
        #endregion
    }
}

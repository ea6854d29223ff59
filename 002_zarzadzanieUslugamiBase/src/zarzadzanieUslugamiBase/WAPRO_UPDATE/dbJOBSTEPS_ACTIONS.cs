/*
 * Holds one persisted action of a job step and runs it according to its action type's category: a
 * DLL method, an executable, the step's pending mail actions, or a SQL stored procedure. obsluga
 * stores the server name and authentication mode in private fields that the handlers then read, so
 * they only work when called through it. After a successful run, the DLL, EXE and SQL handlers add
 * a dbJOBSTEPHISTORY row to the run history passed in and commit this object's session
 * transaction. Any failure is rethrown as a new exception that describes the action.
 * Non-persistent properties resolve the DLL file path from location and details, check that the
 * file exists and read its file version.
 */
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    [Persistent("WAPROERP_US_JOBSTEPS_ACTIONS")]
    public class dbJOBSTEPS_ACTIONS : XPLiteObject
    {
        /// <summary>
        /// Selects how details becomes a file path in sciezkaistnieje, zwrocsciezke and wersjaDLL.
        /// pelna_sciezka has no branch of its own, so it takes the final else and uses details
        /// unchanged.
        /// </summary>
        public enum typy_lokalizacji
        {
            pelna_sciezka,
            czynnosci,
            katalog_produktu,
            katalog_komponentow_wspolnych
        }


        public dbJOBSTEPS_ACTIONS(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        #region Zmienne prywatne
        /// <summary>
        /// serwer and uwierzytelnianieWind are written only by obsluga. Until it runs they keep
        /// their defaults (null and false).
        /// </summary>
        string serwer;
        bool uwierzytelnianieWind;
        #endregion

        #region Metody
        /// <summary>
        /// Dispatches on action_type.kategoria, so action_type must be set. Any category other than
        /// the four handled returns without running anything or writing history.
        /// </summary>
        public void obsluga(string _serwer, bool _uwierzytelnianieWind, dbJOBHISTORY _historia)
        {
            serwer = _serwer;
            uwierzytelnianieWind = _uwierzytelnianieWind;

            switch (this.action_type.kategoria)
            {
                case dbACTION_TYPES.Kategorie.DLL:
                    this.obsluga_dll(_historia);
                    break;
                case dbACTION_TYPES.Kategorie.EPoczta:
                    this.obsluga_epoczta(_historia);
                    break;
                case dbACTION_TYPES.Kategorie.SQL:
                    this.obsluga_sql(_historia);
                    break;
                case dbACTION_TYPES.Kategorie.EXE:
                    this.obsluga_exe(_historia);
                    break;
                default:
                    return;
            }
        }
        #endregion

        #region Funkcje prywatne
        /// <summary>
        /// Requires both details (library) and details2 (method) to be non-empty. It runs the
        /// library through ObslugaBibliotekiStart.wykonaj, passing the whole action, and then
        /// records one history row.
        /// </summary>
        private void obsluga_dll(dbJOBHISTORY _historia)
        {
            try
            {
                DateTime czasStart = DateTime.Now;
                if (String.IsNullOrEmpty(details))
                    throw new Exception("Nie podano nazwy biblioteki dll");
                if (String.IsNullOrEmpty(details2))
                    throw new Exception("Nie podano nazwy metody");

                ObslugaBibliotekiStart.wykonaj(serwer, uwierzytelnianieWind, this);

                string metoda = details2;

                // The first parameter whose name upper-cases to METODA replaces details2, but only
                // in the history text built below. The catch message still uses details2.
                dbJOBSTEPS_ACTIONS_PARAM znacznik = dbJOBSTEPS_ACTIONS_PARAMs.ToList().Find(en => en.name.ToUpper() == "METODA");
                if (znacznik != null)
                {
                    metoda = znacznik.value;
                }
                //zapisywanie historyczne
                dbJOBSTEPHISTORY hist = new dbJOBSTEPHISTORY(_historia.Session);
                hist.step_id = this.step_id;
                hist.message_id = 0;
                // wersjaDLL is evaluated again on every access, which re-reads the file version
                // each time. It yields an empty string when the file cannot be resolved or read,
                // so the message then ends with a trailing space.
                hist.message = "Wykonano metodę: " + metoda + " z biblioteki " + this.details + " " + wersjaDLL;
                hist.dll_version = this.details + " " + wersjaDLL;
                // The status recorded is the job's powodzenie value. This line is reached only if
                // wykonaj returned without throwing.
                hist.run_status = this.step_id.job_id.powodzenie;
                hist.run_date = czasStart;
                // Counts whole seconds from czasStart, so it includes the checks and the run
                // itself; the int cast truncates, so 2.9 s is stored as 2.
                hist.run_duration = (int)(DateTime.Now - hist.run_date).TotalSeconds;
                hist.retries_attempted = 1;
                hist.Save();

                // The row is attached to the run's collection and then the transaction of this
                // object's Session is committed.
                _historia.JOBSTEPHISTORies.Add(hist);
                Session.CommitTransaction();
            }
            catch (Exception exc)
            {
                // Only the inner exception's message is kept, appended after a newline; the
                // original exception is not attached as InnerException.
                throw new Exception("Błąd podczas wykonywania metody " + details2 + " z biblioteki " + details + " " + wersjaDLL + System.Environment.NewLine + exc.Message);
            }
        }

        /// <summary>
        /// Only details (the executable) is required; details2 may be empty and only appears in the
        /// message text. Unlike the DLL path, no dll_version is stored.
        /// </summary>
        private void obsluga_exe(dbJOBHISTORY _historia)
        {
            try
            {
                DateTime czasStart = DateTime.Now;
                if (String.IsNullOrEmpty(details))
                    throw new Exception("Nie podano nazwy pliku exe");
                ObslugaExe.wykonaj(serwer, uwierzytelnianieWind, this);
                dbJOBSTEPHISTORY hist = new dbJOBSTEPHISTORY(_historia.Session);
                hist.step_id = this.step_id;
                hist.message_id = 0;
                hist.message = "Wykonano metodę: " + details2 + " z biblioteki " + this.details;
                hist.run_status = this.step_id.job_id.powodzenie;
                hist.run_date = czasStart;
                hist.run_duration = (int)(DateTime.Now - hist.run_date).TotalSeconds;
                hist.retries_attempted = 1;
                hist.Save();

                _historia.JOBSTEPHISTORies.Add(hist);
                Session.CommitTransaction();
            }
            catch (Exception exc)
            {
                throw new Exception("Błąd podczas wykonywania metody " + details2 + " z biblioteki " + details + System.Environment.NewLine + exc.Message);
            }
        }


        /// <summary>
        /// Runs only mail actions whose status type is niewykonano, each with the same server,
        /// authentication mode and history. This handler writes no history row itself. An exception
        /// from one mail stops the loop, and later mails are not processed.
        /// </summary>
        private void obsluga_epoczta(dbJOBHISTORY _historia)
        {
            try
            {
                foreach (dbJOBSTEPS_ACTIONS_MAILS czynnosc_mail in dbJOBSTEPS_ACTIONS_MAILSs.ToList().FindAll(en => en.status.typ == dbJOBSTATUS.StatusTypy.niewykonano))
                {
                    czynnosc_mail.obsluga(serwer, uwierzytelnianieWind, _historia);
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Błąd podczas wykonywania czynności: " + description + System.Environment.NewLine + exc.Message);
            }

        }

        /// <summary>
        /// Requires a procedure name in details. It builds an ordered parameter list, runs the
        /// procedure and records a history row the same way the DLL handler does.
        /// </summary>
        private void obsluga_sql(dbJOBHISTORY _historia)
        {
            try
            {
                if (String.IsNullOrEmpty(details))
                    throw new Exception("Nie podano nazwy procedury SQL");
                DateTime czasStart = DateTime.Now;

                zarzadzanieUslugamiBase.Data.ListaParametrow lista = null;

                // Parameters are sorted by lp in ascending order, so they are added in that order.
                // List.Sort is not stable, so parameters that share an lp value may come out in
                // any relative order.
                List<dbJOBSTEPS_ACTIONS_PARAM> actions_param = dbJOBSTEPS_ACTIONS_PARAMs.ToList();
                actions_param.Sort(delegate (dbJOBSTEPS_ACTIONS_PARAM x, dbJOBSTEPS_ACTIONS_PARAM y)
                {
                    if (x.lp > y.lp) return 1;
                    else if (x.lp == y.lp) return 0;
                    else return -1;
                }
                );

                // With no parameters, lista stays null and is passed as null to
                // WykonajProcedureSQL.
                if (actions_param.Count > 0)
                {
                    lista = new zarzadzanieUslugamiBase.Data.ListaParametrow();
                    actions_param.ForEach(delegate (dbJOBSTEPS_ACTIONS_PARAM en)
                    {
                        // Reserved names are matched after upper-casing and trimming, and their
                        // values come from the run context instead of the stored value and type.
                        // The name passed on is still the untrimmed en.name, so for example "
                        // @serwer " receives the server name under its original spelling.
                        if (en.name.ToUpper().Trim() == "@SERWER")
                        {
                            lista.dodaj(en.name, serwer, dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.tekst);
                        }
                        else if (en.name.ToUpper().Trim() == "@BAZA")
                        {
                            // The database name is resolved through the step's database_guid.
                            lista.dodaj(en.name, this.step_id.database_guid.pobierz_nazwe_bazy(), dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.tekst);
                        }
                        else if (en.name.ToUpper().Trim() == "@PRG_KOD")
                        {
                            // prg_kod is cast to int and sent as an integer parameter.
                            lista.dodaj(en.name, (int)this.step_id.prg_kod, dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_calkowita);
                        }
                        else if (en.name.ToUpper().Trim() == "@ID_FIRMY")
                        {
                            lista.dodaj(en.name, this.step_id.company_id, dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_calkowita);
                        }
                        else if (en.name.ToUpper().Trim() == "@GUID_UZYTKOWNIKA")
                        {
                            // This name always receives a fixed text literal, whatever value is
                            // stored for it.
                            lista.dodaj(en.name, "BRAKGUIDA", dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.tekst);
                        }
                        else
                        {
                            // Any other parameter passes its stored value and declared param_type
                            // unchanged.
                            lista.dodaj(en.name, en.value, en.param_type);
                        }
                    });
                }
                // Runs the procedure named by details against the step's database on the stored
                // server, using the stored authentication mode.
                zarzadzanieUslugamiBase.Data.WykonajProcedureSQL(details, lista, serwer, this.step_id.database_guid, uwierzytelnianieWind);
                // After the procedure has run, Reload refreshes the run's schedule object from
                // storage. The step is skipped when the run has no schedule.
                if (_historia.schedule_id != null)
                {
                    _historia.schedule_id.Reload();
                }
                //zapisywanie historyczne
                dbJOBSTEPHISTORY hist = new dbJOBSTEPHISTORY(_historia.Session);
                hist.step_id = this.step_id;
                hist.message_id = 0;
                hist.message = "Wykonano procedurę: " + details;
                hist.run_status = this.step_id.job_id.powodzenie;
                hist.run_date = czasStart;
                hist.run_duration = (int)(DateTime.Now - hist.run_date).TotalSeconds;
                hist.retries_attempted = 1;
                hist.Save();

                _historia.JOBSTEPHISTORies.Add(hist);
                Session.CommitTransaction();
            }
            catch (Exception exc)
            {
                // As in the other handlers, only the inner message survives, appended after a
                // newline.
                throw new Exception("Błąd podczas wykonywania procedury SQL: " + details + System.Environment.NewLine + exc.Message);
            }
        }

        #endregion

        #region Zmienne bazodanowe
        int fid;
        [DevExpress.Xpo.KeyAttribute(true)]
        public int id
        {
            get
            {
                return fid;
            }
            set
            {
                SetPropertyValue<int>("id", ref fid, value);
            }
        }

        int flp;
        public int lp
        {
            get
            {
                return flp;
            }
            set
            {
                SetPropertyValue<int>("lp", ref flp, value);
            }
        }
        dbJOBSTEPS fstep_id;
        /// <summary>
        /// The association name must match the one on the dbJOBSTEPS side for XPO to pair this
        /// reference with that collection. step_id supplies the job, the database, prg_kod and
        /// company_id to the handlers.
        /// </summary>
        [DevExpress.Xpo.AssociationAttribute("dbJOBSTEPS_ACTIONSReferencesdbJOBSTEPS")]
        public dbJOBSTEPS step_id
        {
            get { return fstep_id; }
            set { SetPropertyValue<dbJOBSTEPS>("step_id", ref fstep_id, value); }
        }
        dbACTION_TYPES faction_type;
        /// <summary>
        /// action_type.kategoria decides which handler obsluga calls and which branch szczegoly and
        /// the path properties take.
        /// </summary>
        [DevExpress.Xpo.AssociationAttribute("dbJOBSTEPS_ACTIONSReferencesdbACTION_TYPES")]
        public dbACTION_TYPES action_type
        {
            get { return faction_type; }
            set { SetPropertyValue<dbACTION_TYPES>("action_type", ref faction_type, value); }
        }
        string fname;
        public string name
        {
            get
            {
                return fname;
            }
            set
            {
                SetPropertyValue<string>("name", ref fname, value);
            }
        }
        string fdescription;
        public string description
        {
            get
            {
                return fdescription;
            }
            set
            {
                SetPropertyValue<string>("description", ref fdescription, value);
            }
        }

        /// <summary>
        /// Means the library file for DLL actions, the executable for EXE actions and the procedure
        /// name for SQL actions. How a file name is resolved depends on location.
        /// </summary>
        string fdetails;
        public string details
        {
            get
            {
                return fdetails;
            }
            set
            {
                SetPropertyValue<string>("details", ref fdetails, value);
            }
        }
        /// <summary>
        /// The method name for DLL actions. It is required there and, for EXE actions, only appears
        /// in the history text.
        /// </summary>
        string fdetails2;
        public string details2
        {
            get
            {
                return fdetails2;
            }
            set
            {
                SetPropertyValue<string>("details2", ref fdetails2, value);
            }
        }

        typy_lokalizacji flocation;
        public typy_lokalizacji location
        {
            get { return flocation; }
            set { SetPropertyValue<typy_lokalizacji>("location", ref flocation, value); }
        }
        #endregion
        #region Zmienne niebazodanowe
        /// <summary>
        /// A display summary: it covers DLL and SQL actions and returns an empty string for every
        /// other category.
        /// </summary>
        public string szczegoly
        {
            get
            {
                if (this.action_type.kategoria == dbACTION_TYPES.Kategorie.DLL)
                {
                    return "Bioblioteka dll: " + details + "; metoda " + details2;
                }
                else if (action_type.kategoria == dbACTION_TYPES.Kategorie.SQL)
                {
                    return "Procedura SQL: " + details;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns false for non-DLL actions or when details or details2 is empty. For czynnosci it
        /// returns true without checking the disk; the other locations return File.Exists on the
        /// resolved path.
        /// </summary>
        [DevExpress.Xpo.NonPersistentAttribute]
        public bool sciezkaistnieje
        {
            get
            {
                if (this.action_type.kategoria != dbACTION_TYPES.Kategorie.DLL)
                {
                    return false;
                }
                if (String.IsNullOrEmpty(details))
                {
                    return false;
                }
                if (String.IsNullOrEmpty(details2))
                {
                    return false;
                }

                string sciezka = "";
                if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.czynnosci)
                {
                    sciezka = details;
                    return true;
                }
                else if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_komponentow_wspolnych)
                {
                    sciezka = System.IO.Path.Combine(WAPROProduct.CommonPath, details);
                   
                    
                }
                else if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_produktu)
                {
                    // Looks up the installed product whose Id equals the step's prg_kod. It then
                    // takes the first instance that has both an InstallLocation and a
                    // DisplayVersion, and returns false if either lookup finds nothing.
                    WAPROProductInstalled prg_inst = WAPROProduct.Installed.ToList().Find(en => en.Id == this.step_id.prg_kod);
                    if (prg_inst == null)
                    {
                        return false;
                    }
                    WAPROProductInstalled.Instance inst_prgpuct = prg_inst.Instances.ToList().Find(en => !String.IsNullOrEmpty(en.InstallLocation) && !String.IsNullOrEmpty(en.DisplayVersion));
                    if (inst_prgpuct == null)
                    {
                        return false;

                    }
                    sciezka = System.IO.Path.Combine(inst_prgpuct.InstallLocation, details);
                }
                else
                {
                    sciezka = details;
                }
                return File.Exists(sciezka);
            }
        }
        /// <summary>
        /// Resolves the path the same way as sciezkaistnieje but returns it. Non-DLL or incomplete
        /// actions give an empty string, and a failed product lookup returns a Polish message in
        /// place of a path, so callers cannot tell the two apart by type.
        /// </summary>
        [DevExpress.Xpo.NonPersistentAttribute]
        public string zwrocsciezke
        {
            get
            {
                if (this.action_type.kategoria != dbACTION_TYPES.Kategorie.DLL)
                {
                    return "";
                }
                if (String.IsNullOrEmpty(details))
                {
                    return "";
                }
                if (String.IsNullOrEmpty(details2))
                {
                    return "";
                }

                string sciezka = "";
                if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.czynnosci)
                {
                    sciezka = details;
                    return sciezka;
                }
                else if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_komponentow_wspolnych)
                {
                    sciezka = System.IO.Path.Combine(WAPROProduct.CommonPath, details);


                }
                else if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_produktu)
                {
                    WAPROProductInstalled prg_inst = WAPROProduct.Installed.ToList().Find(en => en.Id == this.step_id.prg_kod);
                    if (prg_inst == null)
                    {
                        return "Nie znaleziono zainstalowanego programu w WAPROProductInstalled";
                    }
                    WAPROProductInstalled.Instance inst_prgpuct = prg_inst.Instances.ToList().Find(en => !String.IsNullOrEmpty(en.InstallLocation) && !String.IsNullOrEmpty(en.DisplayVersion));
                    if (inst_prgpuct == null)
                    {
                        return "Nie znaleziono zainstalowanego programu w InstanceOfInstalledProduct";

                    }
                    sciezka = System.IO.Path.Combine(inst_prgpuct.InstallLocation, details);
                }
                else
                {
                    sciezka = details;
                }
                return sciezka;
            }
        }

        /// <summary>
        /// Returns an empty string unless sciezkaistnieje is true. For czynnosci it builds a
        /// different path from sciezkaistnieje and zwrocsciezke, which both use details as given.
        /// For example, details "a.dll" becomes CommonPath\WAPRO Czynnosci automatyczne\a.dll.
        /// </summary>
        [DevExpress.Xpo.NonPersistentAttribute]
        public string wersjaDLL
        {
            get
            {
                if (!sciezkaistnieje)
                {
                    return "";
                }
                string sciezka = "";
                if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.czynnosci)
                {
                    sciezka = System.IO.Path.Combine(System.IO.Path.Combine(WAPROProduct.CommonPath, "WAPRO Czynnosci automatyczne"), details);
                }
                else if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_komponentow_wspolnych)
                {
                    sciezka = System.IO.Path.Combine(WAPROProduct.CommonPath, details);


                }
                else if (this.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_produktu)
                {
                    WAPROProductInstalled prg_inst = WAPROProduct.Installed.ToList().Find(en => en.Id == this.step_id.prg_kod);
                    if (prg_inst == null)
                    {
                        return "";
                    }
                    WAPROProductInstalled.Instance inst_prgpuct = prg_inst.Instances.ToList().Find(en => !String.IsNullOrEmpty(en.InstallLocation) && !String.IsNullOrEmpty(en.DisplayVersion));
                    if (inst_prgpuct == null)
                    {
                        return "";

                    }
                    sciezka = System.IO.Path.Combine(inst_prgpuct.InstallLocation, details);
                }
                else
                {
                    sciezka = details;
                }
                try
                {
                    // GetVersionInfo throws when the file is missing; the catch logs the path to
                    // the event log and returns an empty string. A readable file yields "v"
                    // followed by its FileVersion.
                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(sciezka);
                    if (fileVersionInfo == null)
                        return "";

                    return "v" + fileVersionInfo.FileVersion;
                }
                catch
                {
                    HandleException.SaveToEventLog("Nie znaleziono pliku: "+ sciezka, EventLogEntryType.Error);
                    return "";
                }
            }
        }
        /// <summary>
        /// Holds the parameters read by the SQL handler and by the DLL handler's METODA lookup. The
        /// association name must match the one on dbJOBSTEPS_ACTIONS_PARAM.
        /// </summary>
        [DevExpress.Xpo.AssociationAttribute("dbJOBSTEPS_ACTIONS_PARAMReferencesdbJOBSTEPS_ACTIONS")]
        public XPCollection<dbJOBSTEPS_ACTIONS_PARAM> dbJOBSTEPS_ACTIONS_PARAMs
        {
            get
            {
                return GetCollection<dbJOBSTEPS_ACTIONS_PARAM>("dbJOBSTEPS_ACTIONS_PARAMs");
            }
        }
        /// <summary>
        /// Holds the mail actions run by obsluga_epoczta. The association name is used exactly as
        /// written and must match the one on dbJOBSTEPS_ACTIONS_MAILS.
        /// </summary>
        [DevExpress.Xpo.AssociationAttribute("dbJOBSTEPS_ACTIONS_MAILSeferencesdbJOBSTEPS_ACTIONS")]
        public XPCollection<dbJOBSTEPS_ACTIONS_MAILS> dbJOBSTEPS_ACTIONS_MAILSs
        {
            get
            {
                return GetCollection<dbJOBSTEPS_ACTIONS_MAILS>("dbJOBSTEPS_ACTIONS_MAILSs");
            }
        }
        #endregion
    }
}

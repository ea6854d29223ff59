/*
 * Stores one job step as an XPO object in table WAPROERP_US_JOBSTEPS and runs it. obsluga is the
 * entry point: it puts the server name and authentication flag into instance fields, picks a
 * private handler from the owning job's category, then writes the outcome to the step status and
 * to the given history entry, and commits the session. The synchronizacja handler holds a static
 * lock shared by all instances. Under that lock it rebuilds Quartz jobs and triggers from the
 * database, unschedules triggers that have no matching schedule, logs each change as step history,
 * and reschedules only when something changed. The other handlers send e-mail, run a stored
 * procedure, call a web service, or run the step's action records in turn.
 */
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Xpo;
using Quartz;
using Quartz.Impl;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    /// <summary>
    /// Persistent object mapped to the named table; every public property below goes through
    /// SetPropertyValue, so XPO tracks each change until the session commits.
    /// </summary>
    [Persistent("WAPROERP_US_JOBSTEPS")]
    public class dbJOBSTEPS : XPLiteObject
    {
        /// <summary>
        /// Set at the start of obsluga and read by every private handler, so the handlers only have
        /// valid connection data when called through obsluga.
        /// </summary>
        private String serwer;
        private bool uwierzytelnianieWind;
        int fstep_id;
        [Key(true)]
        public int step_id
        {
            get { return fstep_id; }
            set { SetPropertyValue("step_id", ref fstep_id, value); }
        }
        Guid fstep_uid;
        public Guid step_uid
        {
            get { return fstep_uid; }
            set { SetPropertyValue("step_uid", ref fstep_uid, value); }
        }
        dbSCHEDULES fschedule_id;
        [Association("dbJOBSTEPSReferencesdbSCHEDULES")]
        public dbSCHEDULES schedule_id
        {
            get { return fschedule_id; }
            set { SetPropertyValue("schedule_id", ref fschedule_id, value); }
        }
        Boolean fspecific_schedule;
        public Boolean specific_schedule
        {
            get { return fspecific_schedule; }
            set { SetPropertyValue("specific_schedule", ref fspecific_schedule, value); }
        }
        dbJOBS fjob_id;
        [Association("dbJOBSTEPSReferencesdbJOBS")]
        public dbJOBS job_id
        {
            get { return fjob_id; }
            set { SetPropertyValue("job_id", ref fjob_id, value); }
        }
        dbJOBCOMMANDTYPE fcommand_type;
        [Association("dbJOBSTEPSReferencesdbdbJOBCOMMANDTYPE")]
        public dbJOBCOMMANDTYPE command_type
        {
            get { return fcommand_type; }
            set { SetPropertyValue("command_type", ref fcommand_type, value); }
        }
        String fdescription;
        /// <summary>
        /// Size(-1) maps the column as unlimited text; company_name and user_name below are capped
        /// at 200 and 50 characters.
        /// </summary>
        [Size(-1)]
        public String description
        {
            get { return fdescription; }
            set { SetPropertyValue("description", ref fdescription, value); }
        }
        dbDATABASE_GUIDS fdatabase_guid;
        [Association("dbJOBSTEPSReferencesdbDATABASE_GUIDS")]
        public dbDATABASE_GUIDS database_guid
        {
            get { return fdatabase_guid; }
            set { SetPropertyValue("database_guid", ref fdatabase_guid, value); }
        }
        ProductCodeId fprg_kod;
        public ProductCodeId prg_kod
        {
            get { return fprg_kod; }
            set { SetPropertyValue("prg_kod", ref fprg_kod, value); }
        }
        String fcompany_name;
        [Size(200)]
        public String company_name
        {
            get { return fcompany_name; }
            set { SetPropertyValue("company_name", ref fcompany_name, value); }
        }
        int fcompany_id;
        public int company_id
        {
            get { return fcompany_id; }
            set { SetPropertyValue("company_id", ref fcompany_id, value); }
        }
        int fdokument_id;
        public int dokument_id
        {
            get { return fdokument_id; }
            set { SetPropertyValue("dokument_id", ref fdokument_id, value); }
        }
        /// <summary>
        /// Filled only by mail: 0 before sending, then the positive id returned by the send call.
        /// </summary>
        int freturn_object;
        public int return_object
        {
            get { return freturn_object; }
            set { SetPropertyValue("return_object", ref freturn_object, value); }
        }
        dbJOBSTATUS fstatus;
        [Association("dbJOBSTEPSReferencesdbJOBSTATUS")]
        public dbJOBSTATUS status
        {
            get { return fstatus; }
            set { SetPropertyValue("status", ref fstatus, value); }
        }
        String fstep_action;
        [Size(-1)]
        public String step_action
        {
            get { return fstep_action; }
            set { SetPropertyValue("step_action", ref fstep_action, value); }
        }
        Guid fguid_user;
        public Guid guid_user
        {
            get { return fguid_user; }
            set { SetPropertyValue("guid_user", ref fguid_user, value); }
        }
        /// <summary>
        /// When true, obsluga leaves status unchanged after a run, so a repeating step keeps its
        /// current status; the history entry is still updated.
        /// </summary>
        bool fstep_repeat;
        public bool step_repeat
        {
            get { return fstep_repeat; }
            set { SetPropertyValue("step_repeat", ref fstep_repeat, value); }
        }

        bool fdependent;
        public bool dependent
        {
            get { return fdependent; }
            set { SetPropertyValue("dependent", ref fdependent, value); }
        }
        String fuser_name;
        [Size(50)]
        public String user_name
        {
            get { return fuser_name; }
            set { SetPropertyValue("user_name", ref fuser_name, value); }
        }
        /// <summary>
        /// One-to-many collections loaded on demand by XPO; the association names must match those
        /// on the other side of each relation.
        /// </summary>
        [Association("dbJOBSTEPHISTORYReferencesdbJOBSTEPS")]
        public XPCollection<dbJOBSTEPHISTORY> JOBSTEPHISTORies { get { return GetCollection<dbJOBSTEPHISTORY>("JOBSTEPHISTORies"); } }

        [Association("dbJOBSTEPSPARAMETERSReferencesdbJOBSTEPS")]
        public XPCollection<dbJOBSTEPSPARAMETERS> dbJOBSTEPSPARAMETERSCollection { get { return GetCollection<dbJOBSTEPSPARAMETERS>("dbJOBSTEPSPARAMETERSCollection"); } }

        [Association("dbJOBSTEPS_ACTIONSReferencesdbJOBSTEPS")]
        public XPCollection<dbJOBSTEPS_ACTIONS> dbJOBSTEPS_ACTIONSCollection { get { return GetCollection<dbJOBSTEPS_ACTIONS>("dbJOBSTEPS_ACTIONSCollection"); } }

        public dbJOBSTEPS(Session session)
            : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Returns true on success and false when a handler threw; the exception is not passed on,
        /// only recorded in historia_step. For example, an SQL step whose procedure fails sets
        /// status to job_id.niepowodzenie (unless step_repeat), stores the exception text in the
        /// history message and returns false.
        /// </summary>
        public bool obsluga(dbJOBSTEPHISTORY historia_step, String _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                serwer = _serwer;
                uwierzytelnianieWind = _uwierzytelnianieWind;
                // The update check only runs when a database is linked and its name is non-empty;
                // steps without a database go straight to the dispatch.
                if (database_guid != null)
                {
                    Guid db = database_guid.database_guid;
                    if (!String.IsNullOrEmpty(database_guid.database_name))
                    {
                        Data.sprawdzCzyDzialaAktualizacja(serwer, database_guid, uwierzytelnianieWind);
                    }
                }
                // job_id and its category_id must be set, or the dispatch throws and the step is
                // recorded as failed.
                switch (job_id.category_id.kategoria)
                {
                    case dbJOBCATEGORY.Kategorie.Synchronizacja:
                        synchronizacja();
                        break;
                    case dbJOBCATEGORY.Kategorie.EPoczta:
                        mail();
                        break;
                    case dbJOBCATEGORY.Kategorie.SQL:
                        sql();
                        break;
                    case dbJOBCATEGORY.Kategorie.WS:
                        WS();
                        break;
                    // This branch and all the branches below read historia_step.history_id, so
                    // these categories need a non-null history entry.
                    case dbJOBCATEGORY.Kategorie.Dowolna:
                        dowolna(historia_step.history_id);
                        break;
                    case dbJOBCATEGORY.Kategorie.Portal:
                        dowolna(historia_step.history_id);
                        break;
                    case dbJOBCATEGORY.Kategorie.Businesslink:
                        dowolna(historia_step.history_id);
                        break;
                    case dbJOBCATEGORY.Kategorie.BusinesslinkStan:
                        dowolna(historia_step.history_id);
                        break;
                    default:
                        dowolna(historia_step.history_id);
                        break;
                }
                // The success status comes from the owning job, so all of its steps share the same
                // status object.
                if (!step_repeat)
                {
                    status = job_id.powodzenie;
                }

                // A default message is written only when a handler left none, so a message set
                // during the run is kept.
                if (historia_step != null)
                {
                    historia_step.run_status = job_id.powodzenie;
                    if (String.IsNullOrEmpty(historia_step.message))
                    {
                        historia_step.message = "Etap " + description + " ukończony pomyślnie";
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception from the dispatch lands here and becomes a false return; the job's
                // failure status is used as for success.
                if (!step_repeat)
                {
                    status = job_id.niepowodzenie;
                }

                if (historia_step != null)
                {
                    historia_step.run_status = job_id.niepowodzenie;
                    historia_step.message = e.Message;
                    // message_id holds the exception object's hash code, not an error number from
                    // the handler.
                    historia_step.message_id = e.GetHashCode();
                }

                return false;
            }
            finally
            {
                // Runs after both the success and failure paths, so status and history changes are
                // committed either way; an exception thrown here replaces the true or false
                // return.
                try
                {
                    // Synchronizacja commits its own separate unit of work, so the step's session
                    // is not committed for that category.
                    if (job_id.category_id.kategoria != dbJOBCATEGORY.Kategorie.Synchronizacja)
                    {
                        if (schedule_id != null)
                        {
                            schedule_id.Reload();
                        }

                        // Commits every change tracked by this object's session, including the
                        // history entry passed in, if it belongs to the same session.
                        Session.CommitTransaction();
                    }
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Static, so synchronization runs never overlap, even across different step instances.
        /// </summary>
        static readonly object m_oPadlock = new object();
        /// <summary>
        /// Only one of these runs at a time. It loads all jobs, compares their current schedules
        /// with the triggers registered in the Quartz scheduler, and writes history entries under
        /// the synchronization job's first schedule. If anything differs, it replaces all collected
        /// jobs and triggers in the scheduler at once.
        /// </summary>
        private void synchronizacja()
        {
            try
            {
                // The lock is released on every path: in the catch below if opening the database
                // fails, otherwise in the finally after the database is closed.
                Monitor.Enter(m_oPadlock);
                Dictionary<IJobDetail, Quartz.Collection.ISet<ITrigger>> jobsTrigerssynchro = new Dictionary<IJobDetail, Quartz.Collection.ISet<ITrigger>>();
                Data databaza;
                // The flag passed as false to the Data constructor is used as it stands; the
                // connection is opened before any query.
                try
                {
                    databaza = new Data(serwer, uwierzytelnianieWind, false);
                    databaza.MainDB.Open();
                }
                catch
                {
                    Monitor.Exit(m_oPadlock);
                    throw;
                }
                // Set by any unschedule or schedule edit; when it stays false, the scheduler is
                // left untouched.
                bool zmiana = false;
                try
                {
                    // A fresh unit of work with optimistic locking, separate from this step's
                    // session, so the commits below do not depend on the step's own transaction.
                    UnitOfWork kolejka = databaza.MainDB.GetNewUnitOfWork(null, LockingOption.Optimistic);
                    XPCollection<dbJOBSTATUS> jobstatuscol = new XPCollection<dbJOBSTATUS>(kolejka);
                    XPCollection<dbJOBS> joby = new XPCollection<dbJOBS>(kolejka);
                    joby.Reload();
                    joby.Load();
                    // Only the first job in the Synchronizacja category is used as the owner of
                    // the synchronization history.
                    dbJOBS zadaniesynchro = joby.ToList().Find(en => en.category_id.kategoria == dbJOBCATEGORY.Kategorie.Synchronizacja);
                    if (zadaniesynchro == null)
                    {
                        throw new Exception("Brak zadania synchronizującego usługę.");
                    }
                    // First throws if the job has no schedules, so an empty schedule list fails
                    // before the null check.
                    dbSCHEDULES harmonogramsynchro = zadaniesynchro.dbSCHEDULESCollection.ToList().First();
                    if (harmonogramsynchro == null)
                    {
                        throw new Exception("Brak harmonogramu synchronizującego usługę.");
                    }
                    zadaniesynchro.dbJOBSTEPSCollection.Reload();
                    zadaniesynchro.dbJOBSTEPSCollection.Load();
                    // The history entries below point to the first step of the sync job whose
                    // command type is Adres_internetowy.
                    dbJOBSTEPS stepsynchro = zadaniesynchro.dbJOBSTEPSCollection.ToList().Find(en => en.command_type.command_type == dbJOBCOMMANDTYPE.Typy.Adres_internetowy);
                    if (stepsynchro == null)
                    {
                        throw new Exception("Brak etapu zadania synchronizującego usługę.");
                    }
                    harmonogramsynchro.dbJOBSTEPSCollection.Reload();
                    harmonogramsynchro.dbJOBSTEPSCollection.Load();
                    dbJOBHISTORY historiasynchro = null;
                    // A schedule with no run history gets one success entry, created with zero
                    // duration and step count and committed at once; otherwise its first history
                    // entry is reused.
                    if (harmonogramsynchro.dbJOBHISTORYCollection.Count == 0)
                    {
                        historiasynchro = new dbJOBHISTORY(kolejka);
                        historiasynchro.run_date = DateTime.Now;
                        historiasynchro.run_status = jobstatuscol.ToList().Find(c => c.typ == dbJOBSTATUS.StatusTypy.powodzenie);
                        historiasynchro.run_duration = 0;
                        historiasynchro.step_count = 0;
                        historiasynchro.schedule_id = harmonogramsynchro;

                        harmonogramsynchro.dbJOBHISTORYCollection.Add(historiasynchro);
                        harmonogramsynchro.Session.CommitTransaction();
                    }
                    else
                    {
                        // All step history written by this run goes under this single entry.
                        historiasynchro = harmonogramsynchro.dbJOBHISTORYCollection.First();
                    }
                    // Runs for every job, including the synchronization job itself, except the
                    // categories listed in the next line.
                    joby.ToList().ForEach(en =>
                    {
                        // These Businesslink, BusinessBank and BusinessGenius categories are
                        // skipped entirely, so their triggers are neither removed nor rescheduled
                        // here.
                        if (en.category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinesslinkStan || en.category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankSaldo || en.category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankTrans || en.category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankPrzelew || en.category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessGenius) return;
                        en.dbSCHEDULESCollection.Reload();
                        en.dbSCHEDULESCollection.Load();

                        en.dbSCHEDULESCollection.ToList().ForEach(s =>
                         {
                             s.Reload();
                         });

                        // Builds en.Zadanie and en.Triggery from the reloaded schedules; Add
                        // throws if two jobs produce the same job detail key.
                        en.utwozzadanie(serwer, uwierzytelnianieWind);
                        jobsTrigerssynchro.Add(en.Zadanie, en.Triggery);

                        // A trigger registered in the scheduler whose name is not among the
                        // freshly built triggers is unscheduled at once, and each removal is
                        // logged and committed separately.
                        JobObslugaZadan.scheduler.GetTriggersOfJob(en.Zadanie.Key).Result.ToList().FindAll(t => en.Triggery.ToList().FindIndex(nt => nt.Key.Name == t.Key.Name) == -1).ForEach(tr =>
                        {
                            JobObslugaZadan.scheduler.UnscheduleJob(tr.Key).Wait();
                            string opis = tr.Key.ToString();

                            dbJOBSTEPHISTORY stephi = new dbJOBSTEPHISTORY(kolejka);
                            stephi.step_id = stepsynchro;
                            stephi.message_id = 0;
                            stephi.message = "Usunięcie harmonogramu z listy do wykonania - zadanie [" + en.job_id + "] " + en.job_name;
                            stephi.run_status = jobstatuscol.ToList().Find(c => c.typ == dbJOBSTATUS.StatusTypy.powodzenie);
                            stephi.run_date = DateTime.Now;
                            stephi.run_duration = 0;
                            stephi.retries_attempted = 0;
                            historiasynchro.JOBSTEPHISTORies.Add(stephi);
                            stephi.Save();
                            kolejka.CommitTransaction();
                            zmiana = true;
                        });

                        // A schedule not marked edit whose trimmed schedule_id string matches no
                        // registered trigger name is marked edit, so the next loop re-registers
                        // it. The trigger list is read again after the removals above.
                        en.dbSCHEDULESCollection.ToList().FindAll(tf => !tf.edit).ForEach(tr =>
                        {
                            if (JobObslugaZadan.scheduler.GetTriggersOfJob(en.Zadanie.Key).Result.ToList().Find(t => t.Key.Name == tr.schedule_id.ToString().Trim()) == null)
                            {
                                tr.edit = true;
                                zmiana = true;
                            }
                        });

                        // Every schedule marked edit, whether marked in the database or just
                        // above, gets a history entry and has its flag cleared.
                        en.dbSCHEDULESCollection.ToList().FindAll(tf => tf.edit).ForEach(tr =>
                        {
                            dbJOBSTEPHISTORY stephi = new dbJOBSTEPHISTORY(kolejka);
                            stephi.step_id = stepsynchro;
                            stephi.message_id = 0;
                            stephi.message = "Modyfikacja listy harmonogramów do wykonania - zadanie [" + en.job_id + "] " + en.job_name;
                            stephi.run_status = jobstatuscol.ToList().Find(c => c.typ == dbJOBSTATUS.StatusTypy.powodzenie);
                            stephi.run_date = DateTime.Now;
                            stephi.run_duration = 0;
                            stephi.retries_attempted = 0;
                            stephi.Save();
                            historiasynchro.JOBSTEPHISTORies.Add(stephi);
                            historiasynchro.Save();
                            tr.edit = false;
                            zmiana = true;
                            // Commits through the schedule's own session, which is the unit of
                            // work the jobs were loaded in.
                            tr.Session.CommitTransaction();
                        });
                    });
                }
                finally
                {
                    // The database is closed and the lock released before rescheduling, so the
                    // Quartz calls run outside the lock.
                    databaza.MainDB.Close();
                    Monitor.Exit(m_oPadlock);
                }
                // ScheduleJobs with replace set to true overwrites all collected jobs and
                // triggers, not only the changed ones.
                if (zmiana)
                {
                    JobObslugaZadan.scheduler.ScheduleJobs(jobsTrigerssynchro, true);
                }
                // Runs after every synchronization that got this far, whether or not anything
                // changed.
                WatkiNiezalezne.sprawdz();
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Błąd podczas synchronizacji usługi " + e.Message, System.Diagnostics.EventLogEntryType.Error);
                throw new Exception("Błąd podczas synchronizacji usługi " + e.Message);
            }
        }

        /// <summary>
        /// Needs parameters Do (non-empty), Temat, Tresc, Dw, Id_uzytk and Typ_konta. Find returns
        /// null for a missing code, and reading param_value then throws. Any failure sets job
        /// status 30 through the procedure and is rethrown with the same message.
        /// </summary>
        private void mail()
        {
            try
            {
                // Only Do is checked for a non-empty value; the other parameters just have to
                // exist.
                if (dbJOBSTEPSPARAMETERSCollection.ToList().FindIndex(en => en.param_code == "Do" && !String.IsNullOrEmpty(en.param_value)) == -1)
                {
                    throw new Exception("Nie przekazano adresu odbiorcy");
                }
                String adres = dbJOBSTEPSPARAMETERSCollection.ToList().Find(en => en.param_code == "Do").param_value;
                String temat = dbJOBSTEPSPARAMETERSCollection.ToList().Find(en => en.param_code == "Temat").param_value;
                String tresc = dbJOBSTEPSPARAMETERSCollection.ToList().Find(en => en.param_code == "Tresc").param_value;
                String adres_from = dbJOBSTEPSPARAMETERSCollection.ToList().Find(en => en.param_code == "Dw").param_value;
                String id_uzytk = dbJOBSTEPSPARAMETERSCollection.ToList().Find(en => en.param_code == "Id_uzytk").param_value;
                String konto_typ_epoczta = dbJOBSTEPSPARAMETERSCollection.ToList().Find(en => en.param_code == "Typ_konta").param_value;

                // Cast from ProductCodeId to its numeric value, which is sent as text.
                int idkontrahenta = this.company_id;
                int programid = (int)this.prg_kod;

                String connection;
                // Comma-separated connection data: server, database name, login, password. With
                // Windows authentication the last two are left empty, e.g. "srv,db,,".
                if (!uwierzytelnianieWind)
                {
                    connection = serwer + "," + database_guid.pobierz_nazwe_bazy() + "," + Data.login + "," + Data.password;
                }
                else
                {
                    connection = serwer + "," + database_guid.pobierz_nazwe_bazy() + ",,";
                }

                // The send call is given only step_uid, so recipient, subject, body and
                // attachments must first be stored under that uid.
                Data.DodajParametr(database_guid.pobierz_nazwe_bazy(), step_uid.ToString(), "Do", adres, serwer, uwierzytelnianieWind);
                Data.DodajParametr(database_guid.pobierz_nazwe_bazy(), step_uid.ToString(), "Temat", temat, serwer, uwierzytelnianieWind);
                Data.DodajParametr(database_guid.pobierz_nazwe_bazy(), step_uid.ToString(), "Tresc", tresc, serwer, uwierzytelnianieWind);

                // Each Id_Edokumentu parameter adds one zalacznikId entry; zero entries means no
                // attachments.
                dbJOBSTEPSPARAMETERSCollection.ToList().FindAll(en => en.param_code == "Id_Edokumentu").ForEach(en =>
                {
                    Data.DodajParametr(database_guid.pobierz_nazwe_bazy(), step_uid.ToString(), "zalacznikId", en.param_value, serwer, uwierzytelnianieWind);
                });

                // The result is text holding a number; a positive value counts as sent, and zero
                // or less as an error code.
                String ret = ePocztaExported.WyslijWTleGrupa(connection, job_id.category_id.category_uid.ToString(), step_uid.ToString(), idkontrahenta.ToString(), programid.ToString(), id_uzytk, konto_typ_epoczta);

                // Reset first, so a failed send leaves 0 rather than an earlier id; text that is
                // not a number makes Convert throw, and that also ends in status 30.
                return_object = 0;
                // For an error result, the message text is fetched using that result, and that
                // text becomes the exception message.
                if (Convert.ToInt32(ret) <= 0)
                {
                    throw new Exception(ePocztaExported.PobierzKomunikat(connection, step_uid.ToString(), ret, "1"));
                }
                return_object = Convert.ToInt32(ret);
                // Status 20 after a successful send; the catch below sends 30 for any failure,
                // including a failure of this call.
                Data.WykonajProcedureSQL("WAPROERP_US_JOB_UPDATE_INFO", "@jobstep_id", this.step_id.ToString(), "@status", "20", serwer, uwierzytelnianieWind);
            }
            catch (Exception e)
            {
                Data.WykonajProcedureSQL("WAPROERP_US_JOB_UPDATE_INFO", "@jobstep_id", this.step_id.ToString(), "@status", "30", serwer, uwierzytelnianieWind);
                throw new Exception(e.Message);
            }
        }

        private void sms()
        {
        }

        /// <summary>
        /// Runs the stored procedure named in step_action against the step's database. Every step
        /// parameter is passed as text with its own code as the name.
        /// </summary>
        private void sql()
        {
            try
            {
                Data.ListaParametrow lista = null;
                // With no parameters the list stays null and the procedure is called without
                // arguments.
                if (this.dbJOBSTEPSPARAMETERSCollection.Count > 0)
                {
                    lista = new Data.ListaParametrow();
                    this.dbJOBSTEPSPARAMETERSCollection.ToList().ForEach(en =>
                    {
                        lista.dodaj(en.param_code, en.param_value, dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.tekst);
                    });
                }
                Data.WykonajProcedureSQL(this.step_action, lista, serwer, database_guid, uwierzytelnianieWind);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wykonywania procedury " + e.Message);
            }
        }
        /// <summary>
        /// Only step_action "gang_webservice" is supported; any other value throws, and that error
        /// is wrapped like the others.
        /// </summary>
        private void WS()
        {
            try
            {
                // The report call gets a connection built for this step's database and the step's
                // company_id.
                if (step_action == "gang_webservice")
                {
                    webservice.GangPobieranieZwolnien.Poobierzraport(Data.zwrozconn(database_guid.pobierz_nazwe_bazy(), serwer, uwierzytelnianieWind), company_id);
                }
                else
                {
                    throw new Exception("Podany webservice nie jest obsługiwany w usługach subskrypcyjnych");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wykonywania webservice " + e.Message);
            }
        }
        /// <summary>
        /// Runs the step's action records in collection order and passes each the history entry;
        /// the first failure stops the remaining actions.
        /// </summary>
        private void dowolna(dbJOBHISTORY _historia)
        {
            try
            {
                // Each action gets the same server and authentication flag that obsluga stored.
                dbJOBSTEPS_ACTIONSCollection.ToList().ForEach(en =>
                {
                    en.obsluga(serwer, uwierzytelnianieWind, _historia);
                });
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wykonywania etapu zadania: " + description + Environment.NewLine + e.Message);
            }

        }
    }
}

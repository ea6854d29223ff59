/*
 * Runs the jobs of categories 7, 8, 9, 10 and 12 from the WAPRO_UPDATE database, each job on its
 * own long-running Task. rozpocznij stores the server and authentication mode in static fields and
 * starts one main task, which calls petla repeatedly until zatrzymaj sets the volatile stop flag.
 * Each petla call reads limits and the enabled switch from WAPROERP_US_CONFIG and, on the first
 * pass after a service start, clears the running markers. It then prunes finished entries from
 * listaWatkow, starts a task for each enabled job that has no running task and no start lock, and
 * sleeps. Each job task runs obslugaWatku, which sets the job's first schedule enabled, runs the
 * job, and sets a 5-minute start lock when the job returns false. sprawdz is called from outside;
 * it re-reads the enabled switch and starts the main task again when it is no longer running.
 */
using zarzadzanieUslugamiBase.WAPRO_UPDATE;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Principal;
using PELSANIA.RALSAVEL.RD.Base;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Obsługa wątków niezależnych
    /// </summary>
    public static class WatkiNiezalezne
    {
        #region pola klasowe ISO
        /// <summary>
        /// Watek główny do obsługi wątków niezależnych
        /// </summary>
        private static Task zadanieGlowne = null;

        /// <summary>
        /// Lista wątków niezależnych
        /// </summary>
        private static List<Watek> listaWatkow = null;

        /// <summary>
        /// Serwer na którym pracuje admin, 
        /// nazwa bazy na serwerze jest taka
        /// </summary>
        static string serwer;

        /// <summary>
        /// Czy praca na uwierzytelnieniu win.
        /// </summary>
        static bool uwierzytelnienieWind;

        /// <summary>
        /// Czy admin uruchomiony lokalnie, czy zdalnie jako usługa
        /// </summary>
        static bool uruchomiony;

        /// <summary>
        /// Ostatnie usunięcie logów, domyślnie po uruchomieniu aplikacji
        /// data ustawiona na min - wszystkie usunięte
        /// </summary>
        static DateTime ostatnie_usuwanie;

        /// <summary>
        /// Limit wątków niezależnych
        /// </summary>
        static int limitWatkow = 20;

        /// <summary>
        /// Czas oczekiwaniana kolejną iterację w sekundach
        /// </summary>
        static int czasOczekiwania = 5;

        /// <summary>
        /// Czas oczekiwaniana kolejną iterację, gdy wystąpił błąd w sekundach
        /// </summary>
        static int czasOczekiwaniaBlad = 300;

        /// <summary>
        /// Maksymalna ilość wątków równolegle odpalonych
        /// </summary>
        static int maksymalnaIloscWatkow = 0;

        /// <summary>
        /// Czy watki są wlaczone
        /// </summary>
        static bool wlaczany = true;

        /// <summary>
        /// Żądanie zatrzymania wątku głównego adminów
        /// </summary>
        static volatile bool _zatrzymaj = false;
        #endregion

        /// <summary>
        /// Zatrzymanie przetwarzania zadań
        /// </summary>
        public static void zatrzymaj()
        {
            // Only sets the flag. The main loop sees it after its current petla call, including
            // any sleep already begun, and job tasks that are already running are not stopped.
            _zatrzymaj = true;
        }

        /// <summary>
        /// Sprawdzenie stanu wątku głównego i ew. wystartowanie ponowne
        /// </summary>
        public static void sprawdz()
        {    
            try
            {
                // Does nothing until rozpocznij has stored a server and created the main task.
                if ((zadanieGlowne == null) || (string.IsNullOrEmpty(serwer)))
                {
                    return;
                }

                // uruchomiony is set only inside petla, so nothing is checked before the loop's
                // first pass.
                if (!uruchomiony)
                {
                    return;
                }

                // Reads the enabled switch here because a stopped loop no longer refreshes
                // wlaczany.
                using (SqlConnection cn = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", serwer, uwierzytelnienieWind)))
                {
                    cn.Open();

                    using (SqlCommand dc = new SqlCommand("select top 1 independent_threads_enabled from WAPROERP_US_CONFIG", cn))
                    {
                        dc.CommandType = System.Data.CommandType.Text;
                        using (SqlDataReader dr = dc.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                // The column is read as an int: any nonzero value gives true.
                                wlaczany = Convert.ToBoolean(dr.GetInt32(0));
                            }
                            dr.Close();
                        }
                    }
                }
                
                // Any state other than Running counts as stopped, including a task that ended
                // after zatrzymaj; rozpocznij clears the stop flag again when it starts the new
                // task.
                if ((zadanieGlowne.Status != TaskStatus.Running) ||
                    (zadanieGlowne.IsCompleted) ||
                    (zadanieGlowne.IsCanceled) ||
                    (zadanieGlowne.IsFaulted))
                {
                    if (wlaczany)
                    {
                        PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Ponowne uruchomienie zadania BL GETINFO", System.Diagnostics.EventLogEntryType.Information);
                        // Clearing the reference makes rozpocznij create a new main task.
                        zadanieGlowne = null;
                        // Passes false, so the running markers in the database are reset only at
                        // service start and not on this restart.
                        WatkiNiezalezne.rozpocznij(serwer, uwierzytelnienieWind, false);
                    }
                }
            }
            catch(Exception exc)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd obsługi zadań " + exc.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }
       
        /// <summary>
        /// Rozpoczęcie obsługi wątków
        /// </summary>
        /// <param name="_serwer"></param>
        /// <param name="_uwierzytelnienieWind"></param>
        /// <param name="_startuslugi">Czy wywołanie na starcie usługi (resetuje running w bazie)</param>
        public static void rozpocznij(string _serwer, bool _uwierzytelnienieWind, bool _startuslugi)
        {
            // Kept in static fields so sprawdz and the history cleanup can reuse them.
            serwer = _serwer;
            uwierzytelnienieWind = _uwierzytelnienieWind;
            bool startuslugi;
            
            try
            {
                if (listaWatkow == null)
                {
                    listaWatkow = new List<Watek>();
                }

                // do1 is true when there is no main task or the existing one is not in the Running
                // state.
                bool do1 = false;
                if (zadanieGlowne == null)
                {
                    do1 = true;
                }
                else
                {
                    if (zadanieGlowne.Status != TaskStatus.Running)
                    {
                        do1 = true;
                    }
                }

                // This local is captured by the loop lambda and cleared after the first pass, so
                // the reset SQL in petla runs once per start.
                startuslugi = _startuslugi;
                // Cleared before the task is created, so an earlier zatrzymaj does not end the new
                // loop at once.
                _zatrzymaj = false;
                
                if (do1)
                {
                    // LongRunning asks the scheduler for a dedicated thread, since the loop blocks
                    // in Thread.Sleep.
                    zadanieGlowne = new Task(() =>
                    {
                        while (!_zatrzymaj)
                        {
                            // The return value is ignored; the loop ends only through _zatrzymaj.
                            petla(_serwer, _uwierzytelnienieWind, startuslugi);
                            startuslugi = false;
                        }
                    },
                    TaskCreationOptions.LongRunning);
                    zadanieGlowne.Start();
                }
            }
            catch (Exception exc)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd obsługi zadań " + exc.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Głowna pętla
        /// </summary>
        /// <param name="_serwer"></param>
        /// <param name="_uwierzytelnienieWind"></param>
        /// <param name="_startuslugi"></param>
        /// <returns></returns>
        static bool petla(string _serwer, bool _uwierzytelnienieWind, bool _startuslugi)
        {
            try
            {
                // Marks that the loop has run at least once, which lets sprawdz do its checks.
                uruchomiony = true;

                // Jobs are gathered while the connection is open and started only after it has
                // been closed.
                List<Zadanie> dc_zadaniaWykonania = new List<Zadanie>();
                using (SqlConnection cn = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnienieWind)))
                {
                    cn.Open();

                    // Read on every pass, so changes to the config row apply from the next
                    // iteration. The columns fill limitWatkow, czasOczekiwania,
                    // czasOczekiwaniaBlad, maksymalnaIloscWatkow and wlaczany in that order, and a
                    // NULL in any of them makes GetInt32 throw, which leads to the error wait.
                    using (SqlCommand dc = new SqlCommand(@"select top 1 running_thread_limit, next_start_waiting_time, next_start_waiting_time_error, running_thread_max_number, independent_threads_enabled from WAPROERP_US_CONFIG", cn))
                    {
                        dc.CommandType = System.Data.CommandType.Text;
                        using (SqlDataReader dr = dc.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                limitWatkow = dr.GetInt32(0);
                                czasOczekiwania = dr.GetInt32(1);
                                czasOczekiwaniaBlad = dr.GetInt32(2);
                                maksymalnaIloscWatkow = dr.GetInt32(3);
                                wlaczany = Convert.ToBoolean(dr.GetInt32(4));
                            }
                            dr.Close();
                        }
                    }
                    
                    // On the first pass after a service start, clears status_description in the
                    // job history, running_host on the schedules, and the running flag on the
                    // jobs, all for these categories.
                    if (_startuslugi)
                    {
                        using (SqlCommand dc = new SqlCommand(@"update WAPROERP_US_JOBHISTORY set status_description = null where schedule_id in (
select s.schedule_id from WAPROERP_US_SCHEDULES s join WAPROERP_US_JOBS j
on j.job_id = s.job_id and j.category_id in (7,8,9,10, 12))", cn))
                        {
                            dc.CommandType = System.Data.CommandType.Text;
                            dc.ExecuteNonQuery(); 
                        }
                        using (SqlCommand dc = new SqlCommand(@"update s set s.running_host = null from WAPROERP_US_SCHEDULES s where s.job_id in (select j.job_id from WAPROERP_US_JOBS j where j.category_id in (7,8,9,10, 12))", cn))
                        {
                            dc.CommandType = System.Data.CommandType.Text;
                            dc.ExecuteNonQuery();
                        }
                        using (SqlCommand dc = new SqlCommand(@"update WAPROERP_US_JOBS set running = 0 where category_id in (7,8,9,10, 12)", cn))
                        {
                            dc.CommandType = System.Data.CommandType.Text;
                            dc.ExecuteNonQuery();
                        }
                    }

                    // isnull treats a NULL enabled as disabled.
                    using (SqlCommand dc = new SqlCommand("select job_id, category_id from WAPROERP_US_JOBS where category_id in (7,8,9,10, 12) and isnull(enabled,0) = 1", cn))
                    {
                        dc.CommandType = System.Data.CommandType.Text;
                        using (SqlDataReader dr = dc.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // category_id is cast straight to rodzaje without a range check.
                                dc_zadaniaWykonania.Add(new Zadanie() { id = dr.GetInt32(0), rodzaj = (rodzaje)dr.GetInt32(1) });
                            }
                            dr.Close();
                        }
                    }
                }

                // Returns before any sleep, so while the switch is off the next pass queries the
                // database again at once.
                if (!wlaczany)
                {
                    return true;
                }

                //wartości niezdefiniowane
                if (limitWatkow <= 0) limitWatkow = 20;
                // Zero or negative config values fall back to the defaults, e.g.
                // next_start_waiting_time = 0 gives a 5 s wait.
                if (czasOczekiwania <= 0) czasOczekiwania = 5;
                if (czasOczekiwaniaBlad <= 0) czasOczekiwaniaBlad = 300;

                // Removals are collected first because the list can't be changed while
                // List.ForEach is walking it.
                List<Watek> listaWatkowDoUsuniecia = new List<Watek>();

                int ilosc = 0;
                // ilosc counts only tasks in the Running state; a finished entry stays in the list
                // until its start lock has passed.
                listaWatkow.ForEach((en) =>
                {
                    if (en.watek != null)
                    {
                        //wykrycie aktywnych wątków
                        if (en.watek.Status == TaskStatus.Running)
                        {
                            ilosc++;
                        }
                        else
                        {
                            //usunięcie wątków już niepotrzebnych z listy
                            if (((en.watek.Status != TaskStatus.Running) ||
                                            (en.watek.IsCompleted) ||
                                            (en.watek.IsCanceled) ||
                                            (en.watek.IsFaulted)) &&
                                            (en.blokadaurUchomienia < DateTime.Now))
                            {
                                listaWatkowDoUsuniecia.Add(en);
                            }
                        }
                    }
                    else if (en.blokadaurUchomienia < DateTime.Now)
                    {
                        // An entry without a task is dropped once its lock has passed.
                        listaWatkowDoUsuniecia.Add(en);
                    }
                });

                listaWatkowDoUsuniecia.ForEach((en) =>
                {
                    // ?. skips entries that never got a task.
                    en.watek?.Dispose();
                    listaWatkow.Remove(en);
                });
                // E.g. with a limit of 20 and 20 tasks running, nothing new starts this pass and
                // the loop waits czasOczekiwania seconds.
                if (ilosc >= limitWatkow)
                {
                    //za dużo wątków
                    if (!_zatrzymaj)
                    {
                        System.Threading.Thread.Sleep(czasOczekiwania * 1000);
                    }
                    return false;
                }
                else
                {
                    //mogę uruchomiać kolejne wątki
                    bool wystartowany = false;
                    int iloscRzeczywista = 0;
                    dc_zadaniaWykonania.ForEach((en) =>
                    {
                        // Entries are matched on job id only, so each job has one entry and a job
                        // whose task is still running is not started twice.
                        Watek w1 = listaWatkow.Find((w) => { return w.id == en.id; });
                        if (w1 == null)
                        {
                            w1 = new Watek();
                            w1.id = en.id;
                            w1.rodzaj = en.rodzaj;
                            listaWatkow.Add(w1);
                        }

                        // A new entry has DateTime.MinValue as its lock, so it can start at once;
                        // obslugaWatku moves the lock 5 minutes ahead when the job returns false.
                        if (w1.blokadaurUchomienia < DateTime.Now)
                        {
                            bool nowyWatek = false;
                            if (w1.watek != null)
                            {
                                // A running task is left alone; a finished one is replaced by a
                                // new task on the same entry.
                                if ((w1.watek.Status != TaskStatus.Running) ||
                                        (w1.watek.IsCompleted) ||
                                        (w1.watek.IsCanceled) ||
                                        (w1.watek.IsFaulted))
                                {
                                    // w1 is declared inside the lambda, so each task captures its
                                    // own entry.
                                    w1.watek = new Task(() =>
                                    {
                                        obslugaWatku(w1, _serwer, _uwierzytelnienieWind);
                                    },
                                    TaskCreationOptions.LongRunning);
                                    nowyWatek = true;
                                }
                            }
                            else
                            {
                                w1.watek = new Task(() =>
                                {
                                    obslugaWatku(w1, _serwer, _uwierzytelnienieWind);
                                },
                                TaskCreationOptions.LongRunning);
                                nowyWatek = true;
                            }

                            if (nowyWatek)
                            {
                                wystartowany = true;
                                w1.ostatnieUruchomienie = DateTime.Now;
                                w1.watek.Start();
                            }
                        }

                        // Counts every enabled job read this pass, not only the ones started now.
                        ++iloscRzeczywista;
                    });
                    
                    // Config is written only in passes that started at least one task.
                    if (wystartowany)
                    {
                        using (SqlConnection cn = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", serwer, uwierzytelnienieWind)))
                        {
                            cn.Open();
                            string sql = @"update WAPROERP_US_CONFIG set last_run = getdate()";

                            // E.g. a stored maximum of 3 and 4 jobs now sets the maximum to 4 and
                            // stamps the date; an equal count also stamps the date again.
                            if (iloscRzeczywista >= maksymalnaIloscWatkow)
                            {
                                maksymalnaIloscWatkow = iloscRzeczywista;
                                sql += ", running_thread_max_number = " + maksymalnaIloscWatkow.ToString() + ", running_thread_max_date = getdate()";
                            }

                            using (SqlCommand dc = new SqlCommand(sql, cn))
                            {
                                dc.CommandType = System.Data.CommandType.Text;
                                dc.ExecuteNonQuery();
                            }
                        }
                    }
                    //jeżeli minęło 8 godzin od ostatnich zadań, wywołanie pojedynczych zadań do usuwania logów itp
                    if (ostatnie_usuwanie.AddHours(8) < DateTime.Now)
                    {
                        // ostatnie_usuwanie starts as DateTime.MinValue, so the first pass that
                        // gets here runs the cleanup. Setting the time before the task runs means
                        // a failed cleanup waits another 8 hours.
                        ostatnie_usuwanie = DateTime.Now;
                        Task zadanie = new Task(() =>
                        {
                            // Uses the static serwer and uwierzytelnienieWind, which rozpocznij
                            // set to the same values this loop was given.
                            Data.WykonajProcedureSQL("WAPROERP_US_USUN_HISTORIE", serwer, uwierzytelnienieWind);
                        },
                        TaskCreationOptions.LongRunning);
                        zadanie.Start();
                    }

                    //przed nastepnua iteracja - odczekanie!
                    if (!_zatrzymaj)
                    {
                        // Thread.Sleep blocks the main task's thread; a zatrzymaj call made during
                        // the sleep takes effect after it ends.
                        System.Threading.Thread.Sleep(czasOczekiwania * 1000);
                    }
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Any error in this pass, including a failed config read, is logged and followed
                // by the longer wait, by default 300 s.
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd obsługi zadań " + exc.Message, System.Diagnostics.EventLogEntryType.Error);
                //odczekanie większe w przypadku błędu
                if (!_zatrzymaj)
                {
                    System.Threading.Thread.Sleep(czasOczekiwaniaBlad * 1000);
                }
                return false;
            }
        }

        /// <summary>
        /// Sama metoda odpalająca zadanie, w wątku dedykowanym
        /// </summary>
        /// <param name="_watek"></param>
        /// <param name="_serwer"></param>
        /// <param name="_uwierzytelnienieWind"></param>
        static void obslugaWatku(Watek _watek, string _serwer, bool _uwierzytelnienieWind)
        {
            try
            {
                // Each job task opens its own Data instance and connection; the inner finally
                // closes them.
                Data d = new Data(_serwer, _uwierzytelnienieWind, true);
                d.MainDB.Open();
                var cjl = new DevExpress.Xpo.XPCollection<dbJOBS>(d.MainDB.GetNewUnitOfWork(lockingOption: DevExpress.Xpo.LockingOption.Optimistic));
                // Filters by category and job id; both are ints, so the criteria text holds only
                // digits.
                cjl.CriteriaString = "category_id = " + ((int)_watek.rodzaj).ToString() + " and job_id = " + _watek.id.ToString();
                cjl.Reload();
                cjl.Load();
                // The list is searched again by job_id; null means no matching job row and returns
                // without running anything.
                dbJOBS jl = cjl.ToList()?.Find((en) => { return (en.job_id == _watek.id); });
                if (jl == null)
                {
                    return;
                }

                try
                {
                    jl.Reload();
                    jl.dbSCHEDULESCollection.Reload();
                    //wyzwalanie rekordu zadania
                    jl.dbSCHEDULESCollection.Load();
                    // A job with no schedule is skipped without a lock, so petla tries it again on
                    // the next pass.
                    if (jl.dbSCHEDULESCollection.Count == 0)
                    {
                        return;
                    }
                    
                    // Only the first schedule in the collection is used.
                    dbSCHEDULES h = jl.dbSCHEDULESCollection.ToList().First();

                    try
                    {
                        // The enabled flag is committed before the job runs and reset in the
                        // finally even if the job throws, so it stays true only for the length of
                        // the run.
                        h.enabled = true;
                        h.Save();
                        h.Session.CommitTransaction();

                        // A false result puts a 5-minute start lock on the entry. petla checks
                        // that lock before starting the job again and before removing the entry.
                        if (!jl.obsluga_zadania(null, _serwer, _uwierzytelnienieWind, h.schedule_id))
                        {
                            _watek.blokadaurUchomienia = DateTime.Now.AddMinutes(5);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A job error is logged with the job name, and the finally still resets
                        // the schedule.
                        PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd wykonania zadania " + jl.job_name + ": " + exc.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    finally
                    {
                        h.enabled = false;
                        h.Save();
                        h.Session.CommitTransaction();
                    }
                }
                catch (Exception exc)
                {
                    // Also catches errors from reloading the job and schedules and from resetting
                    // the flag in the finally above.
                    PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd wykonania zadania " + jl.job_name + ": " + exc.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    d.MainDB.Close();
                    d.MainDB.Dispose();
                }
            }
            catch (Exception exc)
            {
                // Catches errors from creating Data, opening the connection or loading the job; no
                // lock is set, so the job may start again on the next pass.
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd wykonania zadania " + exc.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        #region klasy wewnętrzne

        /// <summary>
        /// Wątek niezależny
        /// </summary>
        public class Watek
        {
            /// <summary>
            /// id zadania
            /// </summary>
            public int id { get; set; }

            /// <summary>
            /// rodzaj zadania
            /// </summary>
            public rodzaje rodzaj { get; set; }

            /// <summary>
            /// Właściwy wątek
            /// </summary>
            public Task watek { get; set; }

            /// <summary>
            /// Data ostatniego uruchomienia
            /// </summary>
            public DateTime ostatnieUruchomienie { get; set; }

            /// <summary>
            /// Blokada uruchomienia
            /// </summary>
            public DateTime blokadaurUchomienia { get; set; }
        }

        /// <summary>
        /// Zadanie z bazy
        /// </summary>
        public class Zadanie
        {
            /// <summary>
            /// id zadania
            /// </summary>
            public int id { get; set; }

            /// <summary>
            /// rodzaj zadania
            /// </summary>
            public rodzaje rodzaj { get; set; }
        }
        #endregion
    }
}

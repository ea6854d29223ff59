/*
 * Hosts a Quartz scheduler with a 100-thread pool and fills it with jobs read from the database.
 * The constructor only stores the server and authentication mode, so start must be called before
 * the other methods. It creates and starts the scheduler, resets the jobsTrigers dictionary and
 * calls obsluz. obsluz clears run flags in the WAPRO_UPDATE tables, makes sure a category 0
 * synchronisation job and its schedule exist, builds Quartz jobs for synchronisation-category rows
 * and schedules them all at once. The scheduler and dictionary are static, so every instance
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;


using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Xpo;

using Quartz;
using Quartz.Impl;

using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace zarzadzanieUslugamiBase
{
    public class JobObslugaZadan
    {
        /// <summary>
        /// Collects each job detail with its triggers so that all of them are scheduled in one
        /// call; start replaces it with an empty dictionary each time.
        /// </summary>
        public static Dictionary<IJobDetail, Quartz.Collection.ISet<ITrigger>> jobsTrigers { get; set; }
        public static IScheduler scheduler { get; set; }
        private string serwer;
        private bool uwierzytelnianieWind;

        public JobObslugaZadan(string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                HandleException.Register();                
                serwer = _serwer;
                uwierzytelnianieWind = _uwierzytelnianieWind;
            }
            catch (Exception exx)
            {
                // The message is kept, and the original exception travels on as the inner
                // exception.
                throw new Exception(exx.Message, exx);
            }
        }

        public void start()
        {
            try
            {
                NameValueCollection nvc = new NameValueCollection();
                // Up to 100 jobs can run at the same time.
                nvc.Add("quartz.threadPool.threadCount", "100");
                ISchedulerFactory schedFact = new StdSchedulerFactory(nvc);
                // The async scheduler calls are blocked on, because these methods are synchronous.
                scheduler = schedFact.GetScheduler().GetAwaiter().GetResult();
                scheduler.Start().Wait();
                jobsTrigers = new Dictionary<IJobDetail, Quartz.Collection.ISet<ITrigger>>();
                obsluz();
            }
            catch (Exception exx)
            {
                throw new Exception(exx.Message, exx);
            }
        }

        public void Stop()
        {
            // Stop, Pause, Continue and isstarted use the static scheduler, which start assigns;
            // before start it is null.
            scheduler.Shutdown().Wait();
        }

        public void Pause()
        {
            scheduler.PauseAll().Wait();
        }

        public void Continue()
        {
            scheduler.ResumeAll().Wait();
        }

        public bool isstarted()
        {
            return scheduler.IsStarted;
        }

        private void obsluz()
        {
            try
            {
                HandleException.SaveToEventLog("Łączenie z serwerem " + serwer, EventLogEntryType.Information);
                Data.inicjuj_usluga(serwer);
                Data data = new Data(serwer, uwierzytelnianieWind, false);
                data.MainDB.Open();
                try
                {
                    // Flag clean-up errors are only logged, so startup still loads and schedules
                    // the jobs.
                    try
                    {
                        using (SqlConnection connection = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", serwer, uwierzytelnianieWind)))
                        {
                            connection.Open();
                            // Removes every job flag row, whatever host wrote it.
                            using (SqlCommand commandX = new SqlCommand("delete from WAPROERP_US_JOBFLAGS", connection))
                            {
                                commandX.CommandType = System.Data.CommandType.Text;
                                commandX.ExecuteNonQuery();
                            }
                            //dodaję zadanie od synchronizacji jeżeli go nie ma
                            using (SqlCommand commandX = new SqlCommand(@"if not exists(select 1 from WAPROERP_US_JOBS where category_id = 0)
	                                insert into WAPROERP_US_JOBS (job_id, job_name, category_id, predefined, general) values (0,'Synchronizacja zadań', 0, 1, 1)
                                else
	                                update WAPROERP_US_JOBS set predefined = 1, general = 1 where category_id = 0", connection))
                            {
                                // Upserts the category 0 job. A new row gets job_id 0, and an
                                // existing one only has predefined and general set to 1.
                                commandX.CommandType = System.Data.CommandType.Text;
                                commandX.ExecuteNonQuery();
                            }
                            // Adds a schedule with command_type 0, starting now and never ending,
                            // only if the synchronisation job has none. Existing schedules are
                            // left as they are.
                            using (SqlCommand commandX = new SqlCommand(@"if not exists(select 1 from WAPROERP_US_SCHEDULES s where s.job_id = (select top 1 j.job_id from WAPROERP_US_JOBS j where j.category_id = 0))
	                            insert into WAPROERP_US_SCHEDULES (job_id, name, command_type, description, enabled, specific_schedule, freq_type, freq_interval, month_day, mon, tu, wen, th, fr ,sat, sun, active_start_time, active_start_date, never_ends, do_skip)
									                            values ((select top 1 j.job_id from WAPROERP_US_JOBS j where j.category_id = 0), 'Synchronizacja', 0, 'Synchronizacja', 1, 1, 1, 1, 1, 0, 0, 0 ,0, 1, 1, 1, getdate(), getdate(), 1, 0)
                                                           ", connection))
                            {
                                commandX.CommandType = System.Data.CommandType.Text;
                                commandX.ExecuteNonQuery();
                            }
                            // Frees schedules that this machine had marked as running. The
                            // comparison is upper-case on both sides, and rows held by other hosts
                            // stay claimed.
                            using (SqlCommand commandX = new SqlCommand("update WAPROERP_US_SCHEDULES set running_host = null where upper(isnull(running_host,'')) = @host",
                                connection))
                            {
                                commandX.CommandType = System.Data.CommandType.Text;
                                commandX.Parameters.AddWithValue("@host", Environment.MachineName.ToUpper());
                                commandX.ExecuteNonQuery();
                            }
                            connection.Close();
                            // Drops the pooled connections for this connection string once the
                            // clean-up is done.
                            SqlConnection.ClearPool(connection);
                        }
                    }
                    catch (Exception exx)
                    {
                        HandleException.SaveToEventLog("Wystąpił błąd podczas zdejmowania flag " + exx.Message, EventLogEntryType.Error);
                    }
                    DevExpress.Xpo.XPCollection<dbJOBS> jobs = new DevExpress.Xpo.XPCollection<dbJOBS>(data.MainDB.GetNewUnitOfWork(null, LockingOption.Optimistic));
                    jobs.Reload();
                    jobs.Load();
                    // Only synchronisation-category rows become Quartz jobs here. utwozzadanie
                    // must fill Zadanie and Triggery before they are added, and Add throws on an
                    // equal job detail, which ends startup through the outer catch.
                    jobs.ToList().FindAll(en => en.category_id.kategoria == dbJOBCATEGORY.Kategorie.Synchronizacja).ForEach(en =>
                    {
                        en.utwozzadanie(serwer, uwierzytelnianieWind);
                        jobsTrigers.Add(en.Zadanie, en.Triggery);
                    });
                    jobs.Session.CommitTransaction();
                    // Every loaded job, of any category, is marked as not running and saved, then
                    // committed.
                    jobs.ToList().ForEach(en =>
                    {
                        en.running = false;
                        en.Save();
                    });
                    jobs.Session.CommitTransaction();

                    // With replace set to true, existing jobs and triggers that have the same keys
                    // are overwritten instead of raising an error.
                    scheduler.ScheduleJobs(jobsTrigers, true);
                }
                finally
                {
                    data.MainDB.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException.SaveToEventLog("Błąd połączenia z serwerem " + serwer + ": " + ex.Message, EventLogEntryType.Error);
                // Logged here, then rethrown so that start wraps it and passes it to the caller.
                throw;
            }
        }       
    }    
}

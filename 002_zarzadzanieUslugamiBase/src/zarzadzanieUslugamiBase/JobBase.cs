/*
 * Runs as a Quartz job: on each firing it opens the main database using the server and
 * authentication mode from the job's data map, loads the job row whose job_id equals the Quartz
 * job key name, and hands the execution context to that row's obsluga_zadania. The connection is
 * closed in a finally block, and any exception is written to the event log rather than rethrown,
 * so the returned task always completes.
 */
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.RD.Base;
using System;
using System.Linq;
using Quartz;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;
namespace zarzadzanieUslugamiBase
{
    public class JobBase : IJob
    {
        private string key;

        private Data data;

        public System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            {
                try
                {
                    key = context.JobDetail.Key.Name;
                    JobDataMap dataMap = context.JobDetail.JobDataMap;
                    string serwer = dataMap.GetString("serwer");
                    // Only the exact string "WIN" selects Windows authentication; any other value
                    // gives false.
                    bool uwierzytelnianie = dataMap.GetString("uwierzytelnianie") == "WIN" ? true : false;
                    data = new Data(serwer, uwierzytelnianie, false);
                    if (!data.MainDB.IsOpened)
                    {
                        data.MainDB.Open();
                    }
                    try
                    {
                        DevExpress.Xpo.XPCollection<dbJOBS> jobs = new DevExpress.Xpo.XPCollection<dbJOBS>(data.MainDB.GetNewUnitOfWork());
                        // The key name goes straight into the criteria, so a key such as "7"
                        // selects job_id = 7.
                        jobs.CriteriaString = "job_id = " + key;
                        jobs.Reload();
                        jobs.Load();
                        // If no row matches, the firing does nothing.
                        if (jobs.Count > 0)
                        {
                            // Only the first matching row is handled.
                            jobs.ToList().First().obsluga_zadania(context, serwer, uwierzytelnianie);
                        }
                    }
                    finally
                    {
                        data.MainDB.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Failures end here, so Quartz sees the firing as completed.
                    HandleException.SaveToEventLog(ex);
                }
            }
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

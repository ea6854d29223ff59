/*
 * Keeps a set of Windows services running: every two minutes it checks WaproUpdateUsluga, then
 * each service whose name contains WAPRO and whose executable path contains "WAPRO Czynnosci
 * automatyczne". A paused service is stopped and a stopped one is started, and each action is
 * written to the event log. OnStart creates the timer, and OnTimer is the only code that acts on
 * the services. OnTimer stops the timer while it works, so checks never overlap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Management;
using System.Timers;
using System.Threading;
using PELSANIA.RALSAVEL.RD.Base;

namespace WaproUpdateServiceWatcher
{
    public partial class WaproServiceWatcher : ServiceBase
    {
        /// <summary>
        /// Created in OnStart. OnTimer stops it on entry and restarts it when it finishes.
        /// </summary>
        private System.Timers.Timer _timer;


        public WaproServiceWatcher()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {

            HandleException.Register();

            HandleException.SaveToEventLog("Uruchomienie usługi WaproUpdateUslugaWatcher", EventLogEntryType.Information);

            _timer = new System.Timers.Timer();
            // 2 × 60 × 1000 = 120000 ms. The count restarts after each check, so checks are two
            // minutes apart plus the time each check takes.
            _timer.Interval = 2 * 60 * 1000; //2 minuty 

            _timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimer);
            _timer.Start();

        }


        /// <summary>
        /// Returns the PathName of the first Win32_Service row found through WMI, or null when
        /// there is no match or when any step throws.
        /// </summary>
        private static string GetPathOfService(string serviceName)
        {
            try
            {
                // Escapes backslashes and single quotes for the WQL string literal; for example,
                // a'b becomes a\'b. A null name becomes an empty string.
                string escapedName = (serviceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

                using (ManagementObjectSearcher mgmtSearcher = new ManagementObjectSearcher(
                    new WqlObjectQuery(string.Format("SELECT * FROM Win32_Service WHERE Name = '{0}'", escapedName))))
                {
                    using (ManagementObjectCollection managementObjectCollection = mgmtSearcher.Get())
                    {
                        foreach (ManagementObject obj in managementObjectCollection)
                        {
                            return obj.GetPropertyValue("PathName").ToString();
                        }
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        public void OnTimer(object sender, System.Timers.ElapsedEventArgs args)
        {
            try
            {

                // A paused service costs a five-second sleep, so stopping the timer keeps a later
                // tick from starting while this one runs.
                _timer.Stop();

                // WaproUpdateUsluga

                ServiceController svc = new ServiceController("WaproUpdateUsluga");

                // A paused service is stopped so the Stopped branch below restarts it in the same
                // tick. If stopping takes longer than five seconds, the status is still
                // StopPending, and the restart waits for a later tick.
                if (svc.Status == ServiceControllerStatus.Paused || svc.Status == ServiceControllerStatus.PausePending)
                {
                    HandleException.SaveToEventLog("Usługa WaproUpdateUsluga ma nieodpowiedni status (Paused) i zostanie zatrzymana.", EventLogEntryType.Error);

                    svc.Stop();
                    Thread.Sleep(5000);
                    svc.Refresh();
                }

                // Status is cached by ServiceController; the Refresh after Stop makes this read
                // the status reached after the five-second wait.
                if (svc.Status == ServiceControllerStatus.Stopped)
                {
                    HandleException.SaveToEventLog("Usługa WaproUpdateUsluga ma status Stopped i zostanie uruchomiona ponownie.", EventLogEntryType.Error);

                    // Start only sends the request and does not wait for Running, so the next log
                    // entry means the start was asked for.
                    svc.Start();

                    HandleException.SaveToEventLog("Usługa WaproUpdateUsluga została uruchomiona.", EventLogEntryType.Information);

                }

                // ToUpper makes the match case-insensitive; for example, WaproX matches. This list
                // can also include WaproUpdateUsluga.
                List<ServiceController> list = ServiceController.GetServices().ToList<ServiceController>().FindAll(delegate (ServiceController en) { return en.ServiceName.ToUpper().Contains("WAPRO"); });

                string nazwa = "WAPRO Czynnosci automatyczne";

                // Runs one WMI query per listed service. Services whose path cannot be read are
                // dropped.
                list.FindAll(delegate (ServiceController s)
                {
                    string pathName = GetPathOfService(s.ServiceName);
                    return pathName != null && pathName.Contains(nazwa);
                }).ForEach(s =>
                {
                    if (s.Status == ServiceControllerStatus.Paused || s.Status == ServiceControllerStatus.PausePending)
                    {
                        HandleException.SaveToEventLog("Usługa " + s.ServiceName + " ma nieodpowiedni status (Paused) i zostanie zatrzymana.", EventLogEntryType.Error);
                        s.Stop();
                        Thread.Sleep(5000);
                        s.Refresh();
                    }

                    if (s.Status == ServiceControllerStatus.Stopped)
                    {
                        HandleException.SaveToEventLog("Usługa " + s.ServiceName + " ma status Stopped i zostanie uruchomiona ponownie.", EventLogEntryType.Error);
                        s.Start();

                        HandleException.SaveToEventLog("Usługa " + s.ServiceName + " została uruchomiona.", EventLogEntryType.Information);
                    }

                }

               );
            }
            catch (Exception e)
            {
                // Any exception ends this tick, and the remaining services are skipped until the
                // next tick.
                HandleException.SaveToEventLog("Uruchomienie usługi " + "WaproUpdateUsluga" + e.Message, EventLogEntryType.Error);
            }
            finally
            {
                // Runs even after an exception, so checking resumes two minutes later.
                _timer.Start();
            }

        }

        protected override void OnStop()
        {
        }
    }
}

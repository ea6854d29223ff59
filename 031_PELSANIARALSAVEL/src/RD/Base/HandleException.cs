using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    /// Writes errors and notices to the Windows event log (Application log) under the name of the
    /// running program. Where the log cannot be written (no rights to create the source, no event
    /// log on the platform) the entry goes to the trace output instead.
    /// </summary>
    public static class HandleException
    {
        private static bool registered;
        private static readonly object locker = new object();

        private static string Source
        {
            get
            {
                try { return Process.GetCurrentProcess().ProcessName; }
                catch { return AppDomain.CurrentDomain.FriendlyName; }
            }
        }

        /// <summary>
        /// Installs the process-wide handlers so that unhandled exceptions of any thread, of
        /// unobserved tasks and of the WinForms message loop are logged. A second call does nothing.
        /// </summary>
        public static void Register()
        {
            lock (locker)
            {
                if (registered) return;
                registered = true;
            }
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                if (e.ExceptionObject is Exception ex) SaveToEventLog(ex);
                else SaveToEventLog(Convert.ToString(e.ExceptionObject), EventLogEntryType.Error);
            };
            TaskScheduler.UnobservedTaskException += (s, e) => { SaveToEventLog(e.Exception); e.SetObserved(); };
            System.Windows.Forms.Application.ThreadException += (s, e) => SaveToEventLog(e.Exception);
        }

        public static void SaveToEventLog(Exception ex)
        {
            if (ex == null) return;
            SaveToEventLog(ex.MessageExpanded() + Environment.NewLine + ex.StackTrace, EventLogEntryType.Error);
        }

        public static void SaveToEventLog(string msg, EventLogEntryType type)
        {
            try
            {
                string source = Source;
                if (!EventLog.SourceExists(source)) EventLog.CreateEventSource(source, "Application");
                // The event log refuses entries longer than 32766 characters.
                EventLog.WriteEntry(source, msg != null && msg.Length > 32000 ? msg.Substring(0, 32000) : msg, type);
            }
            catch (Exception)
            {
                Trace.WriteLine(DateTime.Now.ToString("s") + " " + type + ": " + msg);
            }
        }
    }
}

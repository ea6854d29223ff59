using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Threading;

namespace PELSANIA.RALSAVEL.RD.Utilities
{
    public static class CultureHelper
    {
        /// <summary>
        /// Clone the cultures from the current thread to the target thread
        /// </summary>
        /// <param name="thread">Target thread</param>
        public static void CloneCurrentThreadCultures(Thread thread)
        {
            // The calling thread is the source, so the target gets whatever cultures the caller is
            // running with at this moment.
            CloneThreadCultures(thread, Thread.CurrentThread);
        }

        /// <summary>
        /// Clone the cultures from the source thread to the target thread
        /// </summary>
        /// <param name="thread">Target thread</param>
        /// <param name="sourceThread">Source thread</param>
        public static void CloneThreadCultures(Thread thread, Thread sourceThread)
        {
            // The same CultureInfo instances are assigned to the target thread, so the target ends
            // up with the source's formatting and language.
            thread.CurrentCulture = sourceThread.CurrentCulture;
            thread.CurrentUICulture = sourceThread.CurrentUICulture;
        }


        /// <summary>
        /// Set the culture on the specified thread using two keys from the specified app settings (NameValueCollection)
        /// </summary>
        /// <param name="thread">The thread on which to set the culture</param>
        /// <param name="appSettings">The app settings containing the keys</param>
        /// <param name="cultureKey">The culture key containing the culture as string e.g. en-us</param>
        /// <param name="uiCultureKey">The ui culture key containing the ui culture as string e.g. en-us</param>
        public static void SetCultures(Thread thread, NameValueCollection appSettings, string cultureKey, string uiCultureKey)
        {
            // try to get the culture from the app settings
            string cultureString = appSettings.Get(cultureKey);
            // A missing key gives null, and null or empty leaves the thread's current culture
            // unchanged, so either setting can be applied without the other.
            if (!string.IsNullOrEmpty(cultureString))
            {
                // An unrecognised culture name makes the CultureInfo constructor throw, and that
                // exception reaches the caller. If the UI key is also set, it is then never
                // applied.
                thread.CurrentCulture = new CultureInfo(cultureString);
            }

            // try to get the ui culture from the app settings
            cultureString = appSettings.Get(uiCultureKey);
            if (!string.IsNullOrEmpty(cultureString))
            {
                thread.CurrentUICulture = new CultureInfo(cultureString);
            }
        }

        /// <summary>
        /// Set the culture on the specified thread using two keys from the application configuration file (app.config).
        /// Use the MSDN2 site for info on the proper format for culture and ui culture key values.
        /// </summary>
        /// <param name="thread">The thread on which to set the culture</param>
        /// <remarks>All exceptions are passed on to the caller</remarks>
        public static void SetCultures(Thread thread)
        {
            try
            {
                SetCultures(thread, ConfigurationManager.AppSettings, "Culture", "UICulture");
            }
            catch (ConfigurationErrorsException)
            {
                // Any configuration failure is rethrown with this fixed message, and the original
                // exception is not attached as the inner exception, so its detail is lost to the
                // caller.
                throw new ConfigurationErrorsException("Application settings are not available");
            }
        }
    }
}

/*
 * Decides whether a background job service is alive by checking that the job row with category_id
 * = 0 ran within the last 10 minutes. stan returns that answer silently, and any error counts as
 * not alive. sprawdz_stan applies the same test, asks the user on failure, and then calls uruchom.
 * uruchom warns that the service belongs on a single host and runs the external
 * KonfiguratorUslug.exe, waiting for it to close. If a running Windows service whose executable
 * path contains the configurator's folder name is then found, it writes this machine into the
 * config row and inserts or updates its host row.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Linq;
using System.ServiceProcess;
using System.Collections.Generic;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;
using System.IO;
using System.Management;
using PELSANIA.RALSAVEL;

namespace zarzadzanieUslugamiBase
{
    public static class stan_uslugi
    {
        public static bool stan(Data _data, string _serwer)
        {
            try
            {
                XPCollection<WAPRO_UPDATE.dbJOBS> jOBSes = new XPCollection<dbJOBS>(_data.MainDB.GetNewUnitOfWork());
                // Only the first job in this category is inspected; having no such row is treated
                // the same as a stale one.
                jOBSes.CriteriaString = "category_id = 0";
                if (jOBSes.Count == 0)
                {
                    return false;
                }
                else
                {
                    dbJOBS job = jOBSes.First();
                    DateTime haslo = job.prev_run;
                    // With prev_run at 12:00 and the time now 12:11, 12:10 < 12:11, so the service
                    // counts as not responding; at 12:09 it would count as alive.
                    if (job.prev_run.AddMinutes(10) < DateTime.Now)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception err)
            {
                return false;
            }
        }

        public static void sprawdz_stan(Data _data, string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {

                XPCollection<dbJOBS> jOBSes = new XPCollection<dbJOBS>(_data.MainDB.GetNewUnitOfWork());
                jOBSes.CriteriaString = "category_id = 0";
                if (jOBSes.Count == 0)
                {
                    // The missing-row and stale-row branches show the same prompt and call uruchom
                    // the same way.
                    Pytanie okno = new Pytanie("Usługa WAPRO Czynności Automatyczne nie jest uruchomiona lub nieodpowiada. Czy chcesz uruchomić narzędzie do zarządania usługami WAPRO?");
                    okno.ShowDialog();
                    if (!okno.tak)
                    {
                        return;
                    }
                    uruchom(_data, _serwer, _uwierzytelnianieWind);
                    return;
                }

                dbJOBS job = jOBSes.First();
                DateTime haslo = job.prev_run;
                if (job.prev_run.AddMinutes(10) < DateTime.Now)
                {
                    Pytanie okno = new Pytanie("Usługa WAPRO Czynności Automatyczne nie jest uruchomiona lub nieodpowiada. Czy chcesz uruchomić narzędzie do zarządania usługami WAPRO?");
                    okno.ShowDialog();
                    if (!okno.tak)
                    {
                        return;
                    }
                    uruchom(_data, _serwer, _uwierzytelnianieWind);
                }
            }
            catch (Exception err)
            {
                // Errors are shown to the user and not rethrown, so callers never see a failure.
                Ostrzezenie okno = new Ostrzezenie(err.Message);
                okno.ShowDialog();
            }
        }

        static string GetPathOfService(string serviceName)
        {
            try
            {
                // Queries WMI Win32_Service by exact name and returns the PathName of the first
                // match, or null when there is no match or the query fails.
                ManagementObjectSearcher serviceSearcher = new ManagementObjectSearcher(new WqlObjectQuery(string.Format("SELECT * FROM Win32_Service WHERE Name = '{0}'", serviceName)));
                ManagementObjectCollection collObj = serviceSearcher.Get();
                foreach (ManagementObject service in collObj)
                    return service.GetPropertyValue("PathName").ToString();
                return null;
            }
            catch
            {
                return null;
            }
        } 

        public static void uruchom(Data _data, string _serwer, bool _uwierzytelnianieWind)
        {
            // Data.inicjujConfig runs before Data.nazwa_serwera; the resulting serwer is used only
            // in the prompt text.
            Data.inicjujConfig(_serwer, _uwierzytelnianieWind);
            string serwer = Data.nazwa_serwera(_serwer, _uwierzytelnianieWind);
            string hostName = System.Environment.MachineName;
            string hostName2 = "";
            XPCollection<dbWAPROERP_US_CONFIG> collConfig = new XPCollection<dbWAPROERP_US_CONFIG>(_data.MainDB.GetNewUnitOfWork());
            // Reload followed by Load makes the collection read the current rows from the database
            // instead of reusing cached ones.
            collConfig.Reload();
            collConfig.Load();
            if (collConfig.Count > 0)
            {
                dbWAPROERP_US_CONFIG dbConfig = collConfig.First();
                if (!String.IsNullOrEmpty(dbConfig.host_name))
                {
                    hostName2 = dbConfig.host_name;
                }
            }

            // Host names are compared case-insensitively. The prompt that names the other machine
            // appears only when a different host is stored. An empty stored name, or this
            // machine's own name, gets the shorter prompt.
            if (hostName2.ToUpper() != hostName.ToUpper() && !String.IsNullOrEmpty(hostName2))
            {
                Pytanie okno = new Pytanie("Uwaga! Usługa WAPRO Czynności Automatyczne powinna być uruchomiona tylko na jednym komputerze pełniącym rolę serwera: " + serwer + ", na pozostałych komputerach powinna zostać wyłączona." + Environment.NewLine + Environment.NewLine + "Usługa jest aktualnie skonfigurowana na komputerze: "
                    + hostName2 + "." + Environment.NewLine + Environment.NewLine + "Czy na pewno chcesz uruchomić konfigurację usługi na komputerze: " + hostName + "?");
                okno.ShowDialog();
                if (!okno.tak)
                {
                    return;
                }
            }
            else
            {
                Pytanie okno = new Pytanie("Uwaga! Usługa WAPRO Czynności Automatyczne powinna być uruchomiona tylko na jednym komputerze pełniącym rolę serwera: " + serwer + ", na pozostałych komputerach powinna zostać wyłączona." + Environment.NewLine + Environment.NewLine + "Czy na pewno chcesz uruchomić konfigurację usługi na komputerze: " + hostName + "?");
                okno.ShowDialog();
                if (!okno.tak)
                {
                    return;
                }
            }
            string sciezka = Path.Combine(WAPROProduct.CommonPath, "WAPRO Czynnosci automatyczne");


            try
            {
                // The fixed mode argument and _serwer are each wrapped in quotes, and WaitForExit
                // blocks the caller until the configurator closes.
                var proc = Process.Start(Path.Combine(sciezka, "KonfiguratorUslug.exe"), "\"UslugiSubskrypcyjne\"" + " " + "\"" + _serwer + "\"");
                proc.WaitForExit();

            }
            catch (Exception err)
            {
                // A launch failure is only reported; execution still goes on to the service check
                // below.
                Ostrzezenie okno = new Ostrzezenie(err.Message);
                okno.ShowDialog();

            }
            // The database is updated only when a matching service is running after the
            // configurator exits, and only if a config row exists.
            if (sprawdz_usluge())
            {
                if (collConfig.Count > 0)
                {
                    dbWAPROERP_US_CONFIG dbConfig = collConfig.First();
                    dbConfig.host_name = hostName;
                    dbConfig.Save();
                    // The config change is committed on the session before the host row is loaded
                    // through that same session.
                    dbConfig.Session.CommitTransaction();

                    XPCollection<dbWAPROERP_US_HOST> collHost = new XPCollection<dbWAPROERP_US_HOST>(dbConfig.Session);
                    // Matching on the upper-cased name finds the existing host row whatever case
                    // it was stored in.
                    collHost.Criteria = CriteriaOperator.Parse("upper(host_name) = ?", hostName.ToUpper());
                    collHost.Reload();
                    collHost.Load();
                    dbWAPROERP_US_HOST dbHost = null;
                    if (collHost.Count > 0)
                    {
                        dbHost = collHost.First();
                    }
                    else
                    {
                        // When no row matches, a new one is created for this machine, so each host
                        // name ends up with one row.
                        dbHost = new dbWAPROERP_US_HOST(dbConfig.Session);
                        dbHost.host_name = hostName;

                    }
                    dbHost.last_run = DateTime.Now;
                    dbHost.service_version = sprawdzbaze.wersja_info;
                    dbHost.Save();
                    dbHost.Session.CommitTransaction();

                }
            }
        }
        static bool sprawdz_usluge()
        {
            bool ok = false;
            // Services are narrowed first by name, then by whether their executable path contains
            // the configurator folder name.
            List<ServiceController> serv = ServiceController.GetServices().ToList().FindAll(en => en.ServiceName.ToUpper().Contains("WAPRO"));
            string nazwa = "WAPRO Czynnosci automatyczne";
            serv.FindAll(s => GetPathOfService(s.ServiceName).Contains(nazwa)).ForEach(s =>
            {
                if (s.Status == ServiceControllerStatus.Running)
                {
                    ok = true;
                    // This return only ends the callback for one service, so the loop continues;
                    // ok stays true once any matching service is Running.
                    return;
                }
            });

            return ok;
        }
    }
}

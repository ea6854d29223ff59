/*
 * Manages the update-download service. Its executable and a single Konfiguracja.xml both sit in
 * the folder of the running program. UtworzUsluge makes sure a configuration file exists,
 * registers the service, then records the current server and database pair in SciezkaPliku through
 * DodajKonfWPliku. DodajKonfWPliku checks SprawdzCzyIstniejeZapisKonfiguracji first, so each pair
 * is written once. Listing is limited to services under the update product's paths, and deletion
 * and name suggestion are not offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.ServiceProcess;
using System.IO;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.Services
{
    public class SupportUpdate : ISupportServices
    {
        public bool CommonMode { get { return false; } }

        public bool AdminMode { get; private set; }

        public object Product { get; private set; }

        public string ProductName
        {
            get
            {
                // Either enum type yields its description; any other value, null included, gives
                // null.
                return Product is ProductCodeId ? ((ProductCodeId)Product).Description() : Product is ComponentCodeId ? ((ComponentCodeId)Product).Description() : null;
            }
        }

        public string PrefixUslugi { get { return "RALSAVELUpdate"; } }

        public string PrefixPliku { get { return "Konfiguracja.xml"; } }

        public string SciezkaPliku { get; set; }

        public string PlikEXEUslugi { get; private set; }

        public string Serwer { get; internal set; }

        public string Baza { get; internal set; }

        public string Uwierzytelnianie { get; set; }
        public bool AutoDodawanie { get { return false; } }

        public string OpisUslugi { get { return "Usługa automatycznego pobierania aktualizacji programów RALSAVEL"; } }

        public SupportUpdate(object product, bool adminMode, string serwer, string baza)
        {
            Product = product;
            AdminMode = adminMode;
            Serwer = serwer;
            Baza = baza;
            Uwierzytelnianie = "SQL";
            // The first command-line element is the running program's path; taking its folder
            // places the configuration file and the service executable beside it.
            SciezkaPliku = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + "\\Konfiguracja.xml";
            PlikEXEUslugi = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + "\\RalsavelUpdateService.exe";
        }

        public ServiceState UtworzUsluge(string nazwaUslugi, string sciezkaExeUslugi, List<string> listaParametrow, string nazwaWyswietlana, string opisUslugi)
        {
            if (string.IsNullOrEmpty(nazwaUslugi))
                throw new WarningException("Nazwa usługi nie może być pusta!");
            if (string.IsNullOrEmpty(sciezkaExeUslugi))
                throw new WarningException("Nie podano prawidłowej lokalizacji pliku uruchomieniowego usługi!");
            // listaParametrow must hold at least one item. Its first entry is only checked for
            // existence, while the starter file and the later update both go to SciezkaPliku.
            if (!File.Exists(listaParametrow[0]) && !UtworzDomyslnyPlik())
                throw new WarningException("Nie udało się utworzyć pliku konfiguracji połączeń usługi!");

            if(ServiceHelper.CreateService(nazwaUslugi, ServiceHelper.CreateServiceBinPathWithParams(sciezkaExeUslugi, listaParametrow), nazwaWyswietlana, opisUslugi))
            {
                // This variant has one fixed file, so no path swap is done; the entry goes to
                // SciezkaPliku.
                DodajKonfWPliku();
                return new ServiceState(nazwaUslugi);
            }
            // A null result means the system service could not be created.
            return null;
        }

        public ServicesState ListaUslug()
        {
            // Only the update product's paths count, so services of the other products are left
            // out of this list.
            string[] serviceHandles = WAPROProduct.GetPath(ProductCodeId.Update).Distinct().ToArray();

            //Pobierz wszystkie usługi systemowe
            ServicesState usluga = new ServicesState();

            usluga.AddRange(from c in ServiceController.GetServices()
                            select new ServiceState(c) into s
                            where s.IsWithinDirectories(serviceHandles)
                            select s);

            return usluga;
        }

        public void ZatrzymajUsluge(ServiceState usluga)
        {
            try
            {
                usluga.Stop(true);
            }
            catch (Exception exc)
            {
                // Any failure to stop reaches the caller as a WarningException built from
                // MessageExpanded.
                throw new WarningException(exc.MessageExpanded());
            }
        }

        public bool UsunUsluge(ServiceState usluga)
        {
            // The service is left untouched and false is returned, so deletion is never carried
            // out in this mode.
            return false;
        }

        public void UruchomUsluge(ServiceState usluga)
        {
            try
            {
                usluga.Start(true);
            }
            catch (Exception e)
            {
                throw new WarningException(e.Message);
            }
        }

        public void PodajWolnaNazweUslugi(out string nazwaUslugi, out string nazwaUslugiWyswietlana, out string sciezkaPliku)
        {
            // With one fixed service and file there is no free name to propose, so all outputs are
            // null.
            nazwaUslugi = null;
            nazwaUslugiWyswietlana = null;
            sciezkaPliku = null;
        }

        public bool UtworzDomyslnyPlik()
        {
            try
            {
                // The root KONFIGURACJA holds a single POLACZENIE with server, database and the
                // Uwierzytelnianie value. A null Serwer or Baza makes XAttribute throw, which the
                // catch below reports as false.
                XDocument xDocument = new XDocument(
                                                    new XElement("KONFIGURACJA",
                                                      new XElement("POLACZENIE",
                                                         new XAttribute("SERWER", Serwer),
                                                         new XAttribute("BAZA", Baza),
                                                         new XAttribute("UWIERZYTELNIANIE", Uwierzytelnianie)
                                                      )
                                                    )
                                                 );
                // Saved to SciezkaPliku, the file DodajKonfWPliku reads.
                xDocument.Save(SciezkaPliku);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool DodajKonfWPliku()
        {
            try
            {
                if (string.IsNullOrEmpty(SciezkaPliku))
                    SciezkaPliku = "Konfiguracja.xml";
                if (File.Exists(SciezkaPliku))
                {
                    if (!SprawdzCzyIstniejeZapisKonfiguracji())
                    {
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(SciezkaPliku);
                        XmlNode mainNode = xmldoc.DocumentElement;
                        XmlElement newPolaczenie = xmldoc.CreateElement("POLACZENIE");
                        newPolaczenie.SetAttribute("SERWER", Serwer);
                        newPolaczenie.SetAttribute("BAZA", Baza);
                        // BAZA is written alongside the server, and authentication is always SQL
                        // regardless of Uwierzytelnianie.
                        newPolaczenie.SetAttribute("UWIERZYTELNIANIE", "SQL");
                        mainNode.AppendChild(newPolaczenie);
                        xmldoc.Save(SciezkaPliku);
                    }
                }
                else
                {
                    UtworzDomyslnyPlik();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when some POLACZENIE matches both SERWER and BAZA, each compared
        /// upper-cased. For example, server "Srv" with database "Upd" matches SERWER="SRV"
        /// BAZA="upd", but the same server with another database does not, so that database gets
        /// its own entry.
        /// </summary>
        private bool SprawdzCzyIstniejeZapisKonfiguracji()
        {
            bool istnieje = false;
            try
            {
                using (XmlReader reader = XmlReader.Create(SciezkaPliku))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.Name == "POLACZENIE")
                            {
                                if (reader["SERWER"].ToUpper() == Serwer.ToUpper())
                                {
                                    // A POLACZENIE lacking BAZA gives null, which throws; the
                                    // catch returns the result gathered up to that element.
                                    if (reader["BAZA"].ToUpper() == Baza.ToUpper())
                                    {
                                        istnieje = true;
                                    }
                                }
                            }
                        }
                    }
                }
                return istnieje;
            }
            catch
            {
                return istnieje;
            }
        }
    }
}

/*
 * Creates, lists and controls Windows services that run a shared automated-tasks executable, and
 * keeps a connections XML file for each service. The constructor fixes the executable and a
 * file-path template containing {0}. PodajWolnaNazweUslugi fills that template with the first
 * unused service number, and UtworzDomyslnyPlik writes a starter file there. UtworzUsluge
 * registers the service, then adds the current server to the file given as its first parameter
 * through DodajKonfWPliku. SprawdzCzyIstniejeZapisKonfiguracji keeps a server from being added
 * twice. SciezkaPliku is shared state that must hold the template between calls.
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
    /// <summary>
    /// Manages automated-tasks services, each with its own connections XML file next to the shared
    /// executable: Polaczenia.xml for the bare name, numbered ones for the others.
    /// </summary>
    public class SupportSubskrypcje : ISupportServices
    {
        public bool CommonMode { get { return false; } }

        public bool AdminMode { get; private set; }

        public object Product { get; private set; }

        public string ProductName
        {
            get
            {
                // Product may hold either enum type; any other value, null included, gives a null
                // name.
                return Product is ProductCodeId ? ((ProductCodeId)Product).Description() : Product is ComponentCodeId ? ((ComponentCodeId)Product).Description() : null;
            }
        }

        public string PrefixUslugi { get { return "RALSAVEL Czynnosci automatyczne"; } }

        public string PrefixPliku { get { return "Polaczenia{0}.xml"; } }

        public string SciezkaPliku { get; set; }

        public string PlikEXEUslugi { get; private set; }

        public string Serwer { get; internal set; }

        public string Baza { get; internal set; }

        public string Uwierzytelnianie { get; set; }
        public bool AutoDodawanie { get { return false; } }

        public string OpisUslugi { get { return "Usługa zarządzająca czynnościami automatycznymi"; } }

        public SupportSubskrypcje(object product, bool adminMode, string serwer)
        {
            Product = product;
            AdminMode = adminMode;
            Serwer = serwer;
            Uwierzytelnianie = "SQL";
            // The {0} stays unfilled here. PodajWolnaNazweUslugi fills it with an empty string or
            // a number, giving for example Polaczenia.xml or Polaczenia2.xml in the
            // automated-tasks folder under CommonPath.
            SciezkaPliku = Path.Combine(WAPROProduct.CommonPath, @"RALSAVEL Czynnosci automatyczne\Polaczenia{0}.xml");
            PlikEXEUslugi = Path.Combine(WAPROProduct.CommonPath, @"RALSAVEL Czynnosci automatyczne\uslugiSubskrypcyjneUsluga.exe");
            // This variant's connection files record only server and authentication, so Baza is
            // never written to them.
            Baza = "RALSAVEL_UPDATE";
        }

        public ServiceState UtworzUsluge(string nazwaUslugi, string sciezkaExeUslugi, List<string> listaParametrow, string nazwaWyswietlana, string opisUslugi)
        {
            if (string.IsNullOrEmpty(nazwaUslugi))
                throw new WarningException("Nazwa usługi nie może być pusta!");
            if (string.IsNullOrEmpty(sciezkaExeUslugi))
                throw new WarningException("Nie podano prawidłowej lokalizacji pliku uruchomieniowego usługi!");
            // listaParametrow[0] is taken as the service's connections file, so the list must hold
            // at least one item. If that file is missing, a starter file is written, and only a
            // failure to write it stops creation.
            if(!File.Exists(listaParametrow[0]) && !UtworzDomyslnyPlik())
                throw new WarningException("Nie udało się utworzyć pliku konfiguracji połączeń usługi!");
            if(ServiceHelper.CreateService(nazwaUslugi, ServiceHelper.CreateServiceBinPathWithParams(sciezkaExeUslugi, listaParametrow), nazwaWyswietlana, opisUslugi))
            {
                // DodajKonfWPliku works on SciezkaPliku, so the template is swapped for the
                // concrete file and put back afterwards. Without the restore, later
                // PodajWolnaNazweUslugi calls would format a path with no {0} and always get that
                // same file.
                string sciezkaSzablonu = SciezkaPliku;
                SciezkaPliku = listaParametrow[0];
                DodajKonfWPliku();
                SciezkaPliku = sciezkaSzablonu;
                return new ServiceState(nazwaUslugi);
            }
            // A null result means the system service could not be created; the only file change by
            // then is a starter file written above.
            return null;
        }

        public ServicesState ListaUslug()
        {
            // A single folder, so Distinct has nothing to remove; only services lying in the
            // automated-tasks folder are listed.
            string[] serviceHandles = new[] { Path.Combine(WAPROProduct.CommonPath, @"RALSAVEL Czynnosci automatyczne") }.Distinct().ToArray();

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
                // Failures reach the caller as a WarningException carrying the text from
                // MessageExpanded.
                throw new WarningException(exc.MessageExpanded());
            }
        }

        public bool UsunUsluge(ServiceState usluga)
        {
            // The service is stopped before deletion; if stopping throws, the exception is not
            // wrapped here and Delete is never reached.
            usluga.Stop(true);
            return usluga.Delete();
        }

        public void UruchomUsluge(ServiceState usluga)
        {
            try
            {
                usluga.Start(true);
            }
            catch(Exception e)
            {
                // Only the outer exception's Message is kept.
                throw new WarningException(e.Message);
            }
        }

        public void PodajWolnaNazweUslugi(out string nazwaUslugi, out string nazwaUslugiWyswietlana, out string sciezkaPliku)
        {
            // Numbering starts at 1 once the bare prefix is taken.
            int index = 1;
            nazwaUslugi = string.Empty;
            nazwaUslugiWyswietlana = string.Empty;
            sciezkaPliku = SciezkaPliku;
            // Example: with "RALSAVEL Czynnosci automatyczne" and "RALSAVEL Czynnosci
            // automatyczne1" both installed, the loop moves to index 2. It returns the name
            // "RALSAVEL Czynnosci automatyczne2" and the file Polaczenia2.xml, with the number
            // appended without a space.
            if (!ServiceHelper.CheckIfServiceExists(PrefixUslugi))
            {
                nazwaUslugi = PrefixUslugi;
                nazwaUslugiWyswietlana = PrefixUslugi.ToString();
                // The bare name uses the file without a number.
                sciezkaPliku = string.Format(sciezkaPliku, string.Empty);
            }
            else
            {
                // Before the loop, the name and file assume index 1 is free; the loop overwrites
                // them only while that guess is taken.
                nazwaUslugi = string.Format("{0}{1}", PrefixUslugi.ToString(), index);
                sciezkaPliku = string.Format(SciezkaPliku, index);
                while (ServiceHelper.CheckIfServiceExists(string.Format("{0}{1}", PrefixUslugi.ToString(), index)))
                {
                    index++;
                    nazwaUslugi = string.Format("{0}{1}", PrefixUslugi.ToString(), index);
                    nazwaUslugiWyswietlana = string.Format("{0}{1}", PrefixUslugi.ToString(), index);
                    sciezkaPliku = string.Format(SciezkaPliku, index);
                }
            }
        }

        /// <summary>
        /// Writes a starter file with CZAS_OCZEKIWANIA set to 15 and one POLACZENIE holding the
        /// current server and authentication. The path comes from PodajWolnaNazweUslugi, so it is
        /// the file for the next free service name.
        /// </summary>
        public bool UtworzDomyslnyPlik()
        {
            string strPodajWolnaNazweUslugi;
            string strPodajWolnaNazweUslugiWyswietlana;
            string strSciezkaPliku = "";


            PodajWolnaNazweUslugi(out strPodajWolnaNazweUslugi, out strPodajWolnaNazweUslugiWyswietlana, out strSciezkaPliku);

            try
            {
                XDocument xDocument = new XDocument(
                                        new XElement("POLACZENIA",
                                          new XElement("CZAS_OCZEKIWANIA", "15"),
                                          new XElement("POLACZENIE",
                                                         new XAttribute("SERWER", Serwer),
                                                         new XAttribute("UWIERZYTELNIANIE", Uwierzytelnianie)
                                                      )
                                        )
                                     );
                xDocument.Save(strSciezkaPliku);
                return true;
            }
            catch
            {
                // Any failure, such as a missing folder or a null Serwer rejected by XAttribute,
                // is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// Appends a POLACZENIE for the current server to the file at SciezkaPliku unless a
        /// matching one already exists; if the file is missing, a starter file is written instead.
        /// </summary>
        public bool DodajKonfWPliku()
        {
            try
            {
                if (string.IsNullOrEmpty(SciezkaPliku))
                    SciezkaPliku = "Polaczenia.xml";
                if (File.Exists(SciezkaPliku))
                {
                    if (!SprawdzCzyIstniejeZapisKonfiguracji())
                    {
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(SciezkaPliku);
                        XmlNode mainNode = xmldoc.DocumentElement;
                        XmlElement newPolaczenie = xmldoc.CreateElement("POLACZENIE");
                        newPolaczenie.SetAttribute("SERWER", Serwer);
                        // Authentication is written as SQL here, whatever Uwierzytelnianie holds.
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
        /// Scans every element and returns true if any POLACZENIE's SERWER equals Serwer once both
        /// are upper-cased; for example, "srv" matches "SRV".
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
                                // A POLACZENIE without SERWER gives null, which throws here; the
                                // catch then returns whatever was found before that point.
                                if (reader["SERWER"].ToUpper() == Serwer.ToUpper())
                                {
                                    istnieje = true;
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

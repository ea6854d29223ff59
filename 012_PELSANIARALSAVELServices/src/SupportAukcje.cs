/*
 * Manages the Windows services of the Aukcje product and the XML connection files they read.
 * PodajWolnaNazweUslugi picks a free service name and fills the {0} in the SciezkaPliku template
 * with the same index. UtworzUsluge makes sure the connection file exists, creates the service
 * through ServiceHelper and adds the current server and database to that service's file. Listing
 * keeps only the services accepted for the product's install paths, and stop and start failures
 * are rethrown as WarningException. SciezkaPliku is shared state: UtworzUsluge swaps it
 * temporarily, while DodajKonfWPliku and SprawdzCzyIstniejeZapisKonfiguracji both read it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Xml;
using System.Xml.Linq;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.Services
{
    public class SupportAukcje : PELSANIA.RALSAVEL.Services.ISupportServices
    {
        public bool CommonMode
        {
            get { return false; }
        }

        public bool AdminMode { get; private set; }
        public object Product { get; private set; }

        public string ProductName
        {
            get 
            {
                // Uses the Description of whichever code type Product holds; any other type, or a
                // null Product, gives null.
                if (Product is PELSANIA.RALSAVEL.ProductCodeId)
                    return ((PELSANIA.RALSAVEL.ProductCodeId)Product).Description();
                if (Product is PELSANIA.RALSAVEL.ComponentCodeId)
                    return ((PELSANIA.RALSAVEL.ComponentCodeId)Product).Description();
                return null; 
            }
        }

        public string PrefixUslugi
        {
            get { return "RALSAVELAukcje"; }
        }

        public string PrefixPliku
        {
            // Template with a {0} slot that PodajWolnaNazweUslugi fills with the service index or
            // an empty string, e.g. Polaczenia.xml or Polaczenia2.xml.
            get { return "Polaczenia{0}.xml"; }

        } 

        public string SciezkaPliku { get; set; }
        
        public string PlikEXEUslugi { get; private set; }

         
        public string Serwer { get; internal set; }

        public string Baza { get; internal set; }

        public string Uwierzytelnianie { get; set; }

        public bool AutoDodawanie { get { return false; } }
        public string OpisUslugi
        {
            get {return "Usługa automatycznego pobierania danych przez aplikację RALSAVEL Aukcje"; }

        }

        public SupportAukcje(object product, bool adminMode,string serwer,string baza)
        {
            Product = product;
            AdminMode = adminMode;
            Serwer = serwer;
            Baza = baza;
            // SQL is the default authentication written into files created by UtworzDomyslnyPlik.
            Uwierzytelnianie = "SQL";
            // Both paths sit next to the running program; SciezkaPliku keeps its {0} slot until a
            // name lookup formats it.
            SciezkaPliku = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]) + @"\" + PrefixPliku;
            PlikEXEUslugi = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]) + @"\AukcjeUsluga.exe";
        }
        public ServiceState UtworzUsluge(string nazwaUslugi, string sciezkaExeUslugi, List<string> listaParametrow, string nazwaWyswietlana, string opisUslugi)
        {

            if (string.IsNullOrEmpty(nazwaUslugi))
                throw new WarningException("Nazwa usługi nie może być pusta!");
            if (string.IsNullOrEmpty(sciezkaExeUslugi))
                throw new WarningException(string.Format("Nie podano prawidłowej lokalizacji pliku uruchomieniowego usługi!"));
            // listaParametrow must hold at least one item, and its first item is taken as the
            // connection file path; if that file is missing, a default file is written before the
            // service is created.
            if (!File.Exists(listaParametrow[0]))
            {
                if(!this.UtworzDomyslnyPlik())
                  throw new WarningException(string.Format("Nie udało się utworzyć pliku konfiguracji połączeń usługi!"));
            }

            // When CreateService reports failure the method returns null and touches no file.
            if (ServiceHelper.CreateService(nazwaUslugi, ServiceHelper.CreateServiceBinPathWithParams(sciezkaExeUslugi, listaParametrow),nazwaWyswietlana, opisUslugi))
            {
                // SciezkaPliku points at the service's own file only while DodajKonfWPliku runs,
                // then goes back to the template so later name lookups still have a {0} to fill.
                string szablonSciezki = SciezkaPliku;
                SciezkaPliku = listaParametrow[0];
                DodajKonfWPliku();//upewniam się że po utworzeniu usługi dodana zostanie informacja o połączeniu
                SciezkaPliku = szablonSciezki;
                return new ServiceState(nazwaUslugi);
            }
            return null;
        }

        public ServicesState ListaUslug()
        {
            // Distinct drops repeated install paths before filtering.
            string[] paths = PELSANIA.RALSAVEL.WAPROProduct.GetPath
                (
                    PELSANIA.RALSAVEL.ProductCodeId.Aukcje
                    ).Distinct().ToArray();

            ServicesState result = new ServicesState();
            // Every service on the machine is wrapped in a ServiceState and kept only if
            // IsWithinDirectories accepts it for these paths.
            result.AddRange(
                    ServiceController.GetServices().Select(c => new ServiceState(c))
                    .Where(s => s.IsWithinDirectories(paths))
            );
            return result;
        }

        public void ZatrzymajUsluge(ServiceState usluga)
        {
            try
            {
                usluga.Stop(true);
            }
            catch (Exception exc)
            {
                // Rethrown with the MessageExpanded text only; the original exception is not
                // attached as inner.
                throw new PELSANIA.RALSAVEL.RD.Base.WarningException(exc.MessageExpanded());
            }
        }

        public bool UsunUsluge(ServiceState usluga)
        {
            // Exceptions from Delete are not wrapped here.
            return usluga.Delete();
        }

        public void UruchomUsluge(ServiceState usluga)
        {
            try
            {
                usluga.Start(true);
            }
            catch (Exception exc)
            {
                // Unlike stopping, only the top-level Message is carried over.
                throw new PELSANIA.RALSAVEL.RD.Base.WarningException(exc.Message);
            }
        }


        public void PodajWolnaNazweUslugi(out string nazwaUslugi, out string nazwaUslugiWyswietlana,out string sciezkaPliku)
        {
            int index = 1;
            nazwaUslugi = string.Empty;
            nazwaUslugiWyswietlana = string.Empty;
            sciezkaPliku = SciezkaPliku;

            // Example: with no RALSAVELAukcje service the base name and Polaczenia.xml are
            // returned; with RALSAVELAukcje and RALSAVELAukcje1 installed, index 1 is taken, the
            // loop moves to 2 and returns RALSAVELAukcje2 with Polaczenia2.xml. The display name
            // always equals the service name.
            if(!ServiceHelper.CheckIfServiceExists(PrefixUslugi))
            {
                nazwaUslugi = PrefixUslugi;
                nazwaUslugiWyswietlana = PrefixUslugi.ToString();
                sciezkaPliku = string.Format(sciezkaPliku, string.Empty);
                return;
            }

            nazwaUslugi = string.Format("{0}{1}", PrefixUslugi.ToString(), index);
            nazwaUslugiWyswietlana = nazwaUslugi;
            sciezkaPliku = string.Format(SciezkaPliku,index);
            while (ServiceHelper.CheckIfServiceExists(string.Format("{0}{1}", PrefixUslugi.ToString(), index)))
            {
                index++;
                nazwaUslugi = string.Format("{0}{1}", PrefixUslugi.ToString(), index);
                nazwaUslugiWyswietlana = string.Format("{0}{1}", PrefixUslugi.ToString(), index);
                sciezkaPliku = string.Format(SciezkaPliku, index);
            }
            return;
        }

        public bool UtworzDomyslnyPlik()
        {
            string sciezka = "";
            string nazwaUslugi = "";
            string opis= "";
            // Only the file path from the lookup is used; the name and display name are discarded.
            PodajWolnaNazweUslugi(out nazwaUslugi, out opis, out sciezka);
            try
            {
                // Writes one CZAS_OCZEKIWANIA of 15 and one POLACZENIE with the current server,
                // database and authentication; Save overwrites any existing file at that path.
                XDocument doc = new XDocument(
                    new XElement("POLACZENIA",
                         new XElement("CZAS_OCZEKIWANIA","15"),
                         new XElement("POLACZENIE",
                            new XAttribute("SERWER", this.Serwer),
                            new XAttribute("BAZA", this.Baza),
                            new XAttribute("UWIERZYTELNIANIE", this.Uwierzytelnianie)))
                );
                doc.Save(sciezka);
                return true;
            }
            catch
            {
                // Any failure gives false, including a null Serwer, Baza or Uwierzytelnianie,
                // which XAttribute rejects.
                return false;
            }
        }

        public bool DodajKonfWPliku()
        {
            try
            {
                // An empty path falls back to Polaczenia.xml, resolved against the current working
                // directory.
                if (string.IsNullOrEmpty(SciezkaPliku))
                    SciezkaPliku = "Polaczenia.xml";
                if (File.Exists(SciezkaPliku))
                {
                    // An entry is appended only when none exists for the same server and database,
                    // so repeated calls add no duplicates; its authentication is always SQL,
                    // whatever Uwierzytelnianie holds.
                    if (!SprawdzCzyIstniejeZapisKonfiguracji())
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external resources referenced by the document are not
                        // fetched during Load.
                        doc.XmlResolver = null;
                        doc.Load(SciezkaPliku);
                        XmlNode root = doc.DocumentElement;
                        XmlElement newNode = doc.CreateElement("POLACZENIE");
                        newNode.SetAttribute("SERWER", this.Serwer);
                        newNode.SetAttribute("BAZA", this.Baza);
                        newNode.SetAttribute("UWIERZYTELNIANIE", "SQL");
                        root.AppendChild(newNode);
                        doc.Save(SciezkaPliku);
                    }
                }
                else
                {
                    // A missing file is replaced by a fresh default file holding the current
                    // connection.
                    UtworzDomyslnyPlik();
                }
                return true;
            }
            catch (Exception)
            {
                // Any load, write or lookup failure is reported as false.
                return false;
            }
        }

        private bool SprawdzCzyIstniejeZapisKonfiguracji()
        {
            bool czyIstnieje = false;
            try
            {
                using (XmlReader reader = XmlReader.Create(SciezkaPliku))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            // Matching ignores case through ToUpper, so server sql1 matches SQL1;
                            // a POLACZENIE lacking SERWER or BAZA throws on ToUpper, and the catch
                            // then returns whatever was found before it.
                            if (reader.Name == "POLACZENIE"
                                && reader["SERWER"].ToUpper() == Serwer.ToUpper()
                                && reader["BAZA"].ToUpper() == Baza.ToUpper())
                            {

                                czyIstnieje = true;
                            }
                        }
                    }
                }
                // The whole file is read even after a match.
                return czyIstnieje;
            }
            catch
            {
                return czyIstnieje;
            }
        }
    }
}

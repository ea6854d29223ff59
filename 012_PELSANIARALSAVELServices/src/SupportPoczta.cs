/*
 * Minimal ISupportServices for the MailSender component: it lists, starts, stops and deletes
 * existing services, while creation, name lookup and most descriptive properties return null or
 * false.
 */
using PELSANIA.RALSAVEL.RD.Base;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;

namespace PELSANIA.RALSAVEL.Services
{

    public class SupportPoczta : PELSANIA.RALSAVEL.Services.ISupportServices
    {
        public bool CommonMode
        {
            get { return false; }
        }

        public bool AdminMode { get { return false; } }
        public object Product { get; private set; }

        public string ProductName
        {
            get
            {
                // Uses the Description of whichever code type Product holds; anything else,
                // including null, gives null.
                if (Product is PELSANIA.RALSAVEL.ProductCodeId)
                    return ((PELSANIA.RALSAVEL.ProductCodeId)Product).Description();
                if (Product is PELSANIA.RALSAVEL.ComponentCodeId)
                    return ((PELSANIA.RALSAVEL.ComponentCodeId)Product).Description();
                return null;
            }
        }

        public string PrefixUslugi
        {
            get { return null; }
        }
        public string Uwierzytelnianie { get; set; }

        public string SciezkaPliku { get; set; }

        public string PlikEXEUslugi { get { return null; } }


        public string Serwer { get { return null; } }

        public string Baza { get { return null; } }

        public bool AutoDodawanie { get { return false; } }

        public string OpisUslugi { get { return null; } }

        public SupportPoczta(object product)
        {
          Product = product;
        }

        public ServiceState UtworzUsluge(string nazwaUslugi, string sciezkaExeUslugi, List<string> listaParametrow, string nazwaWyswietlana, string opisUslugi)
        {
            // Creates nothing; callers get null, the same result as a failed creation.
            return null;
        }

        public ServicesState ListaUslug()
        {
            // Paths are not de-duplicated here; each service is kept when IsWithinDirectories
            // accepts it for them.
            string[] paths = PELSANIA.RALSAVEL.WAPROProduct.GetPath
                (
                    PELSANIA.RALSAVEL.ComponentCodeId.MailSender
                );

            ServicesState result = new ServicesState();
            result.AddRange(
                    ServiceController.GetServices().Select(c => new ServiceState(c))
                    .Where(s => s.IsWithinDirectories(paths))
            );
            return result;
        }

        public void ZatrzymajUsluge(ServiceState usluga)
        {
            // Exceptions from Stop pass through unchanged rather than being wrapped in
            // WarningException.
            usluga.Stop(true);
        }

        public bool UsunUsluge(ServiceState usluga)
        {
            return usluga.Delete();
        }

        public void UruchomUsluge(ServiceState usluga)
        {
            // Exceptions from Start also pass through unwrapped.
            usluga.Start(true);
        }


        public void PodajWolnaNazweUslugi(out string nazwaUslugi, out string nazwaUslugiWyswietlana, out string sciezkaPliku)
        {
            // All three outputs are null, so callers receive no name, display name or file path.
            nazwaUslugi = null;
            nazwaUslugiWyswietlana = null;
            sciezkaPliku=null;
        }
    }
}

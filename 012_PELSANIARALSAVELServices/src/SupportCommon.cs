/*
 * Lists and controls installed Windows services in a shared, read-only mode. A service is listed
 * if its location falls within the update-product, service-component or base-product paths, or
 * within the automated-tasks folder, and the caller can start, stop or delete it. Creating a
 * service is refused, and name suggestion returns nothing. Most configuration properties are fixed
 * at null or false; only SciezkaPliku and Uwierzytelnianie can be set.
 */
using PELSANIA.RALSAVEL.RD.Base;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;

namespace PELSANIA.RALSAVEL.Services
{
    public class SupportCommon : ISupportServices
    {
        /// <summary>
        /// Fixed at true, which marks this as the shared variant; the other implementations return
        /// false here.
        /// </summary>
        public bool CommonMode { get { return true; } }

        public bool AdminMode { get { return false; } }

        public object Product { get { return null; } }

        public string ProductName { get { return null; } }

        public string PrefixUslugi { get { return null; } }

        public string SciezkaPliku { get; set; }

        public string PlikEXEUslugi { get { return null; } }

        public string Serwer { get { return null; } }

        public string Baza { get { return null; } }

        public string OpisUslugi { get { return null; } }

        public string Uwierzytelnianie { get; set; }
        public bool AutoDodawanie { get { return false; } }

        public SupportCommon()
        {

        }

        public ServiceState UtworzUsluge(string nazwaUslugi, string sciezkaExeUslugi, List<string> listaParametrow, string nazwaWyswietlana, string opisUslugi)
        {
            // Creation is refused outright, so none of the arguments are checked.
            throw new WarningException("Operacja tworzenie jest w tym trybie niedostępna!");
        }

        public ServicesState ListaUslug()
        {
            // Union already drops repeated entries, so Distinct finds nothing more to remove. The
            // result is the set of directory roots a service must lie within to be listed.
            string[] serviceHandles = WAPROProduct.GetPath(ProductCodeId.Update)
                                                  .Union(WAPROProduct.GetPath(ComponentCodeId.eUsluga))
                                                  .Union(WAPROProduct.GetPath(ProductCodeId.eBase))
                                                  .Union(new[] { System.IO.Path.Combine(WAPROProduct.CommonPath, "RALSAVEL Czynnosci automatyczne") })
                                                  .Distinct().ToArray();
            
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
            // Passes true to Stop and lets any failure reach the caller unwrapped, unlike the
            // other variants, which turn it into a WarningException.
            usluga.Stop(true);
        }

        public bool UsunUsluge(ServiceState usluga)
        {
            return usluga.Delete();
        }

        public void UruchomUsluge(ServiceState usluga)
        {
            usluga.Start(true);
        }

        public void PodajWolnaNazweUslugi(out string nazwaUslugi, out string nazwaUslugiWyswietlana, out string sciezkaPliku)
        {
            // All three outputs are null, meaning this mode proposes no name or file.
            nazwaUslugi = null;
            nazwaUslugiWyswietlana = null;
            sciezkaPliku = null;
        }
    }
}

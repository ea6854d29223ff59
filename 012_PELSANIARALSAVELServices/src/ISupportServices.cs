using PELSANIA.RALSAVEL.RD.Base;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceProcess;

namespace PELSANIA.RALSAVEL.Services
{
    /// <summary>
    /// Interfejsaz abstrakcyjny przygotowujący metody do współdziałania z usługami windows
    /// </summary>
    public interface ISupportServices
    {
        /// <summary>
        /// When false, the implementation handles only its own product's services.
        /// </summary>
        bool CommonMode { get; }
        bool AdminMode { get; }
        /// <summary>
        /// Obiekt reprezentujący produkt do którego podlega usługa
        /// </summary>
        object Product { get; }
        /// <summary>
        /// Nazwa Produktu
        /// </summary>
        string ProductName { get; }
        /// <summary>
        /// Prefix usługi by móc zidentyfikować usługi danego produktu
        /// </summary>
        string PrefixUslugi { get; }       
        /// <summary>
        /// Ścieżka lub nazwa pliku w którym zapisywane będą informacje o połączeniach. Ma znaczenie przy plikach uruchomieniowych usług
        /// </summary>
        string SciezkaPliku { get; set; }
        /// <summary>
        /// Ścieżka do pliku uruchomieniowego usługi (exe)
        /// </summary>
        string PlikEXEUslugi { get; }
        /// <summary>
        /// Serwer w przypadku produktów safe'owych
        /// </summary>
        string Serwer { get; }
        /// <summary>
        /// Database name written together with Serwer into the service's connection file.
        /// </summary>
        string Baza { get; }
        string OpisUslugi { get; }
        string Uwierzytelnianie { get; set; }
        /// <summary>
        /// Tells callers whether a connection entry is added without asking; both implementations
        /// shown return false.
        /// </summary>
        bool AutoDodawanie { get; }
        /// <summary>
        /// Tworzy usługę
        /// </summary>
        /// <param name="nazwaUslugi">Nazwa usługi (klucz w rejestrze)</param>
        /// <param name="sciezkaExeUslugi">Lokalizacja pliku uruchomieniowego usługi</param>
        /// <param name="listaParametrow">Parametry uruchomieniowe</param>
        /// <param name="nazwaWyswietlana">Nazwa usługi w rejestrze(podgląd usług) </param>
        /// <param name="opisUslugi">Opis usługi</param>
        /// <returns>ServiceState - informacje o stanie usługi</returns>
        /// <exception cref="PELSANIA.RALSAVEL.RD.Base.WarningException">Gdy coś pójdzie nie tak :)</exception>
        ServiceState UtworzUsluge(string nazwaUslugi, string sciezkaExeUslugi, List<string> listaParametrow,string nazwaWyswietlana, string opisUslugi);
        /// <summary>
        /// Usuwa usługę
        /// </summary>
        /// <param name="usluga">informacje o usłudze</param>
        /// <returns>true gdy usługa została usunięta</returns>
        /// <exception cref="PELSANIA.RALSAVEL.RD.Base.WarningException">Gdy coś pójdzie nie tak :)</exception>
        bool UsunUsluge(ServiceState usluga);
        /// <summary>
        /// Zatrzymuje usługe
        /// </summary>
        /// <param name="usluga"></param>
        /// <exception cref="PELSANIA.RALSAVEL.RD.Base.WarningException">Gdy coś pójdzie nie tak :)</exception>
        void ZatrzymajUsluge(ServiceState usluga);
        /// <summary>
        /// Uruchamia usługę
        /// </summary>
        /// <param name="usluga">informacje o usłudze</param>
        /// <exception cref="PELSANIA.RALSAVEL.RD.Base.WarningException">Gdy coś pójdzie nie tak :)</exception>
        void UruchomUsluge(ServiceState usluga);
        /// <summary>
        /// Zwraca listę usług utworzonych dla produktu
        /// </summary>
        /// <returns><see cref="PELSANIA.RALSAVEL.Services.ServicesState"/> Lista stanu usług</returns>
        ServicesState ListaUslug();
        /// <summary>
        /// Metoda wyszukująca wolną nazwę dla nowotworzonej usługi.
        /// </summary>
        /// <param name="nazwaUslugi"></param>
        /// <param name="nazwaUslugiWyswietlana"></param>
        /// <param name="sciezkaPliku"></param>
        void PodajWolnaNazweUslugi(out string nazwaUslugi, out string nazwaUslugiWyswietlana, out string sciezkaPliku);
    }  
}

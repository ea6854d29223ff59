using System;
using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    /// <summary>
    /// Obiekt licencji zwróconej do programu
    /// </summary>
    public class WU_lic
    {
        /// <summary>
        /// ID programu
        /// </summary>
        public int prg_kod { get; set; }

        /// <summary>
        /// Numer licencji firmy
        /// </summary>
        public string numer_licencji { get; set; }

        /// <summary>
        /// Data ważności informacji
        /// </summary>
        public DateTime data_waznosci { get; set; }

        /// <summary>
        /// Nazwa wariantu (np. Demo, Promocyjny, Standard)
        /// </summary>
        public string wariant { get; set; }

        /// <summary>
        /// nazwa pakietu
        /// </summary>
        public string pakiet { get; set; }
        
        /// <summary>
        /// liczba stanowisk
        /// </summary>
        public int liczba_stanowisk { get; set; }

        /// <summary>
        /// Error text for this licence lookup. It travels in the same object as the licence data.
        /// </summary>
        public string blad { get; set; }

        /// <summary>
        /// Version string returned with the licence.
        /// </summary>
        public string wersja { get; set; }
    }
}

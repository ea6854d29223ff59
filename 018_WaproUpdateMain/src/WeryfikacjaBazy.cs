using System.Runtime.Serialization.Json;
using AlmeVik;

namespace WaproUpdateMain
{
    /// <summary>
    /// parametry kwerendy do sprawdzenia czy baza jest aktualna
    /// </summary>
    public class WeryfikacjaBazy
    {
        /// <summary>
        /// serwer na którym znajduje się baza
        /// </summary>
        public string serwer { get; set; }

        /// <summary>
        /// nazwa bazy
        /// </summary>
        public string baza { get; set; }

        /// <summary>
        /// czy baza jest aktualna
        /// </summary>
        public bool aktualna { get; set; }

        /// <summary>
        /// czy sprawdzono aktualność bazy 
        /// </summary>
        public bool sprawdzono_aktualnosc { get; set; }
    }
}

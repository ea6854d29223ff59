using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    /// <summary>
    /// Filter for choosing updates. Nullable Guids let the filter leave the installation or set
    /// unspecified.
    /// </summary>
    public class WU_update_filter
    {
        /// <summary>
        /// ID aktualizacji
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// wersja aktualizacji
        /// </summary>
        public string wersja { get; set; }

        /// <summary>
        /// guid instalacji
        /// </summary>
        public Guid? guid_instalacji { get; set; }

        /// <summary>
        /// wersja systemowa prządu, np. 9.0.0.12
        /// </summary>
        public string wersja_systemu { get; set; }

        /// <summary>
        /// guid zastawu, które dotyczy aktualizacja
        /// </summary>
        public Guid? nrzestawu { get; set; }

        /// <summary>
        /// Informacja o tym, czy aktualizacja została zainstalowana
        /// </summary>
        public int zainstalowano { get; set; }

        /// <summary>
        /// Informacja o tym, czy plik został już wysłany do aktualizacji
        /// </summary>
        public int wyslano { get; set; }

        /// <summary>
        /// Informacja czy na serwerze dostępne są tylko aktualizacje z flagą anywhere?
        /// </summary>
        public int anywhere { get; set; }

        /// <summary>
        /// Lista numerów licencji firmy, dla której dostępne będą dedykowane aktualizacje
        /// </summary>
        public List<string> numery_licencji { get; set; }
    }
}

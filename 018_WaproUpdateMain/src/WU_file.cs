using System;
using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    /// <summary>
    /// obiekt zawierający informacje o pliku
    /// </summary>
    public class WU_file
    {
        /// <summary>
        /// ID plików
        /// </summary>
        public Guid nrpliku { get; set; }

        /// <summary>
        /// nazwa dysku na serwerze, pod którym jest dostepny plik l: k: w:
        /// </summary>
        public string serwernazwa { get; set; }

        /// <summary>
        /// nazwa pliku
        /// </summary>
        public string nazwa { get; set; }

        /// <summary>
        /// Katalog, z którego pochodzi plik z korzenia dysku logicznego, np. wapro\opt\audytor
        /// </summary>
        public string katalog { get; set; }

        /// <summary>
        /// rozszerzenie pliku
        /// </summary>
        public string rozszerzenie { get; set; }

        /// <summary>
        /// kategoria pliku: .net, wapro, baza lub własny
        /// </summary>
        public string kategoria { get; set; }

        /// <summary>
        /// rozmiar pliku
        /// </summary>
        public int rozmiar { get; set; }

        /// <summary>
        /// MD5 pliku
        /// </summary>
        public string sumakontrolna { get; set; }

        /// <summary>
        /// Opis tego, co robi plik
        /// </summary>
        public string opispliku { get; set; }
        
        /// <summary>
        /// data tego, co robi plik
        /// </summary>
        public DateTime datapliku { get; set; }

        /// <summary>
        /// Wersja pliku
        /// </summary>
        public string wersjapliku { get; set; }

        /// <summary>
        /// 1 - plik ma być zapisany do wspólnej struktury programu (np. Program Files (x86))
        /// </summary>
        public int struktura_wspolna { get; set; }
        
        /// <summary>
        /// plik ma być załadowany do bazy. 0 - nie, 1 - tak, 2 - tylko, jeśli instalowana wersja jest wyższa niż ta w bazie
        /// </summary>
        public int instaluj_baza { get; set; }
    }
}

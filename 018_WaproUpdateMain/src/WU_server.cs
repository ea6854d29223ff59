using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    /// <summary>
    /// Server location from which update files are downloaded.
    /// </summary>
    public class WU_server
    {
        /// <summary>
        /// adres serwera, z którego mają być pobierane pliki
        /// </summary>
        public string adres { get; set; }

        /// <summary>
        /// ścieżka, z której mają być pobierane pliki
        /// </summary>
        public string sciezka { get; set; }

        /// <summary>
        /// Error text for the server lookup. Check it before using adres and sciezka.
        /// </summary>
        public string blad { get; set; }
    }
}

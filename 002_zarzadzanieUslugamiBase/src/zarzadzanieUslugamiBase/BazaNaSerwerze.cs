namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Baza danych na serwerze
    /// </summary>
    public class BazaNaSerwerze
    {
        /// <summary>
        /// Nazwa bazy
        /// </summary>
        public string nazwa { get; set; }

        /// <summary>
        /// Identyfikator bazy
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BazaNaSerwerze()
        {
        }
    }
}

using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    /// <summary>
    /// obiekt definiujący słownik, który będzie generowany wkładkowo (patrz definicja batażu WBet250MSrodowisko)
    /// </summary>
    public class WU_dictionary
    {
        /// <summary>
        /// ID słownika
        /// </summary>
        public int id_slownika { get; set; }

        /// <summary>
        /// waga słownika lub 0, jeśli wartość nieokreślona
        /// </summary>
        public int waga_slownika { get; set; }

        /// <summary>
        /// opis słownika
        /// </summary>
        public string opis_slownika { get; set; }
    }
}

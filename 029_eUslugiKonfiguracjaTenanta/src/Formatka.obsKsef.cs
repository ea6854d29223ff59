namespace eUslugiKonfiguracjaTenanta
{
    public partial class Formatka
    {
        /// <summary>How KSeF is handled: not at all, for the company itself, or for an accounting office and its clients.</summary>
        public enum obsKsef { Brak = 0, Ksef_brak = Brak, KsefZwykly = 1, KsefBiuro = 2 }
    }
}

using System;

namespace AlmeVik
{
    /// <summary>
    /// Message exchanged as XML over the named pipe with the WAPRO Update service or application:
    /// the request fields going out and the result fields coming back.
    /// </summary>
    [Serializable]
    public class PipeWymiana
    {
        public enum Akcje
        {
            weryfikacja_programu
        }

        public string serwer;
        public string baza;
        public string user;
        public string inst_prg;
        public string inst_zest;
        public int ilosc_plikow;
        public Akcje akcja;
        public string wersja_sql_min;
        public int prg_kod;
        public int id_procesu;
        public string uzytkownik;

        public bool blad_weryfikacji_prg;
        public bool blad_instalacji;
        public string komunikat;
    }
}

using System;
using System.Net;
using System.Runtime.Serialization.Json;
using AlmeVik;

namespace WaproUpdateMain
{
    /// <summary>
    /// Reads data from the update service. Kept beside Zapytanie rather than in AlmeVik, because
    /// WaproUpdateMain already builds on AlmeVik and the reverse reference would be circular.
    /// </summary>
    public static class PobieranieDanych
    {
        public static WU_configuration konfiguracja_ws { get; private set; }

        /// <summary>
        /// GET configuration from the update service into konfiguracja_ws (and Konfiguracja.konfiguracja_ws).
        /// An error, including one the service reports in blad, is thrown when rzuc_wyjatek is set,
        /// otherwise shown.
        /// </summary>
        public static void pobierz_konfiguracje_ws(bool rzuc_wyjatek)
        {
            try
            {
                HttpWebRequest zapytanie = Zapytanie.utworz("configuration", "", "GET");
                WU_configuration wynik;
                using (var odpowiedz = (HttpWebResponse)zapytanie.GetResponse())
                using (var strumien = odpowiedz.GetResponseStream())
                {
                    var serializer = new DataContractJsonSerializer(typeof(WU_configuration),
                        new DataContractJsonSerializerSettings { DateTimeFormat = new System.Runtime.Serialization.DateTimeFormat("yyyy-MM-dd'T'HH:mm:ss") });
                    wynik = (WU_configuration)serializer.ReadObject(strumien);
                }
                if (!string.IsNullOrEmpty(wynik.blad))
                    throw new Exception("Usługa WAPRO Update zwróciła błąd: " + wynik.blad);
                konfiguracja_ws = wynik;
                Konfiguracja.konfiguracja_ws = wynik;
            }
            catch (Exception ex)
            {
                if (rzuc_wyjatek) throw;
                Informacja.Pokaz("Wystąpił błąd podczas pobierania konfiguracji z usługi WAPRO Update!\r\n" + ex.Message, Informacja.Typy.e);
            }
        }
    }
}

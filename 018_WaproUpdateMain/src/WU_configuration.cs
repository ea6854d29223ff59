using System;
using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    /// <summary>
    /// obiekt zawierający informacje konfiguracyjne
    /// </summary>
    public class WU_configuration
    {
        /// <summary>
        /// data ostatniego zapisu konfiguracji
        /// </summary>
        public DateTime data_zapisu { get; set; }

        /// <summary>
        /// 0 - informacja o tym, czy dana konfiguracja jest ogolna (ogolna konfiguracja), czy utworzona dla konkretnej bazy
        /// </summary>
        public int czy_ogolna { get; set; }

        /// <summary>
        /// opis operatora, który ostatnio zapisywał konfigurację
        /// </summary>
        public string kto_zapisal { get; set; }

        /// <summary>
        /// katalog, na który zapisywane będa aktualizacje jako ogólna konfiguracja
        /// </summary>
        public string katalog_zapisu { get; set; }

        /// <summary>
        /// katalog w którym zapisywane będą kopie. W przypadku braku, wymagany katalog_zapisu.
        /// ------------------------------------------------------------
        /// folder zdefiniowany w konfiguracji jest wg następującej hierarchii ważności
        /// - konfiguracja dedykowana bazy
        /// - konfiguracja ogólna
        /// - ustawienia waproupdate na serwerze.
        /// </summary>
        public string katalog_zapisu_kopie { get; set; }

        /// <summary>
        /// forma automatyczności w sprawdzaniu aktualizacji w systemie (w przypadku ogólnej konfiguracji)
        /// </summary>
        public string czestotliwosc_typ { get; set; }

        /// <summary>
        /// liczba aktualizacji w okresie wskazanym w czestotliwosc_typ (w przypadku ogólnej konfiguracji)
        /// </summary>
        public int czestotliwosc { get; set; }

        /// <summary>
        /// godzina instalacji (w przypadku ogólnej konfiguracji)
        /// (NULL jeśli nieznana)
        /// --------------------------------------------------------
        /// kolejna godzina, jaka jeszcze nie wypadła:
        /// 0:00:00 2020-01-01 -> ostatnia godzina z 2019
        /// 11:00:00 2020-01-01 -> ostatnia godzina z 2020 
        /// null -> zawsze są jeszcze co najmniej dwie niewykorzystane
        /// </summary>
        public DateTime? godzina_instalacji { get; set; }

        /// <summary>
        /// wartość 1/0 czy WAPRO powinno w ramach ogólnej konfiguracji samodzielnie zamykać
        /// </summary>
        public int auto_zamykanie { get; set; }

        /// <summary>
        /// wartość 1/0 czy w ramach ogólnej konfiguracji instalować aktualizację automatycznie lub wymagać potwierdzenia
        /// </summary>
        public int auto_instalacja { get; set; }

        /// <summary>
        /// czas od ostatniego sprawdzenia w minutach dla blokady plików, aby nie pytać serwera za każdym razem, gdy ktoś coś otwiera
        /// </summary>
        public int czas_blokady_plikow { get; set; }

        /// <summary>
        /// co ile aktualizacji dana instalacja wewnętrznie synchronizuje ustawienia (powinien być 1-2x dziennie)
        /// </summary>
        public int czestotliwosc_synchr_wewn { get; set; }

        /// <summary>
        /// co ile aktualizacji dana instalacja synchronizuje ustawienia z bazą.
        /// Poza tym czy zmieniono konfigurację lub ile wersji aktualizacji zostało faktycznie wdrożonych
        /// </summary>
        public int czestotliwosc_synchr_konf { get; set; }

        /// <summary>
        /// czy nie wyświetlać próśb o upgrade po zainstalowaniu aktualizacji
        /// </summary>
        public int wylacz_auto_powiadomienia { get; set; }

        /// <summary>
        /// jak wyświetlać w systememe dostępność nowych wersji/aktualizacji 0 = nie informuj w żaden sposób, 1 = pokazuj ogólne informacje o nowej wersji, 2 = pokazuj rekomendowane wersje na niższych ekranach, 3 = pokazuj wszystkie dostępne wersje
        /// </summary>
        public int widocznosc_aktualizacji { get; set; }

        /// <summary>
        /// Uruchom po zakończeniu aktualizacji wybrane programy wapro
        /// </summary>
        public int uruchom_start { get; set; }

        /// <summary>
        /// Co ile startów programu wysyłać telemetrię jako zbiór instrukcji, które były aktywne
        /// </summary>
        public int telemetria_czestotliwosc { get; set; }

        /// <summary>
        /// Maksymalna wielkość pakietów telemetrii brana pod uwagę przy statystykach
        /// </summary>
        public int telemetria_wielkosc_pakietow { get; set; }

        /// <summary>
        /// Lista słowników do wygenerowania wkładki
        /// </summary>
        public WU_dictionary[] slowniki { get; set; }

        /// <summary>
        /// Error text for this configuration. It travels in the same object as the data, so read it
        /// before trusting the other fields.
        /// </summary>
        public string blad { get; set; }
    }
}

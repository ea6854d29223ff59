using System;
using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    /// <summary>
    /// obiekt zawierający informacje o aktualizacji, która ma być wdrożona
    /// </summary>
    public class WU_update
    {
        /// <summary>
        /// ID aktualizacji
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// numer wersji aktualizacji
        /// </summary>
        public string wersja { get; set; }

        /// <summary>
        /// ID zestawu
        /// </summary>
        public Guid nrzestawu { get; set; }

        /// <summary>
        /// lp aktualizacji
        /// </summary>
        public int lp { get; set; }

        /// <summary>
        /// liczba plików
        /// </summary>
        public int iloscplikow { get; set; }
        
        /// <summary>
        /// status aktualizacji: 0 - oczekuje, 1- zainstalowana
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// opis kodu wersji, który ma być wyświetlony na miejscu sprawdzania aktualizacji
        /// </summary>
        public string opis { get; set; }

        /// <summary>
        /// informacja, czy aktualizacja jest do wycofania przy upgrade bazy
        /// </summary>
        public int do_wycofania { get; set; }

        /// <summary>
        /// ID wersji nadrzędnej - wymaganej do zainstalowania przed instalacją tej wersji
        /// </summary>
        public int nadrzedna { get; set; }

        /// <summary>
        /// 0/1 czy aktualizacja jest automatyczna
        /// </summary>
        public int auto { get; set; }

        /// <summary>
        /// czy słownik informujący o nockowości ma być generowany
        /// </summary>
        public int slownik_powiadomien { get; set; }

        /// <summary>
        /// ID zestawu powiązanego
        /// </summary>
        public Guid zestaw_powiazany { get; set; }

        /// <summary>
        /// czy instalować kolejne aktualizacja kolejno (automatycznie)
        /// </summary>
        public int inst_kolejne_sql { get; set; }

        /// <summary>
        /// czy nie zamykać automatycznie programów w trakcie instalacji (czasem potrzebujemy, by zostały otwarte po zakończeniu całej operacji, np. instalacja wkładki, która restartuje inne programy na końcu)
        /// </summary>
        public int nie_zamykaj_progr { get; set; }

        /// <summary>
        /// minimalna wersja bazy do działania aktualizacji (maksymalna na niej jest (minimalna-1)).
        /// W przypadku zerowej, system tego nie otwiera
        /// </summary>
        public int wersja_minimalna_sql { get; set; }

        /// <summary>
        /// czy sprawdzać wersje plików, aby instalować je tylko, gdy nas nowe
        /// </summary>
        public int spr_wersje_plikow { get; set; }

        /// <summary>
        /// data wysłania aktualizacji - obiekt WU_update ma ją przypisaną w momencie, gdy został pobrany do instalacji
        /// </summary>
        public DateTime data_wyslania { get; set; }

        /// <summary>
        /// aktualizacja dedykowana - 0 niestandardowa, 1 - dedykowana
        /// </summary>
        public int dedykowana { get; set; }

        /// <summary>
        /// numery licencji firm, dla których dedykowana jest wersja
        /// </summary>
        public string dedykowana_numer_lic { get; set; }

        /// <summary>
        /// czy wersja jest wersją instalującą na everywhere
        /// </summary>
        public int anywhere { get; set; }


        /// <summary>
        /// Lista plików zawartych w aktualizacji
        /// </summary>
        public WU_file[] pliki { get; set; }

        /// <summary>
        /// Error text for this update. It travels in the same object as the update and its file
        /// list.
        /// </summary>
        public string blad { get; set; }
    }
}

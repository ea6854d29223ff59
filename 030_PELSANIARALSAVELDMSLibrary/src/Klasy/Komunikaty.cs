/*
 * Lookup tables from exit-code strings to Polish user messages. getStr covers the current negative
 * codes -11 to -30, the codes thrown by ExitException and GlobInit. The two Old tables cover
 * earlier numbering schemes for background sending and ICS creation. Any code not listed yields a
 * generic "undefined message" text that includes the code.
 */
namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    public static class Komunikaty
    {
        public static string getStr(string id)
        {
            // Matching is exact string equality, so "-011" or " -11" fall through to the default.
            // Codes -1 to -10 are not in this table.
            if (id != null)
                {
                if (id == "-11") return "Nieoczekiwany błąd.";
                if (id == "-12") return "Wyjątek nie zwrócił kodu wyjścia.";
                if (id == "-13") return "Program nie zwrócił kodu wyjścia.";
                if (id == "-14") return "Błąd wartości kodu wyjścia.";
                if (id == "-15") return "Błąd obsługi kodu wyjścia w logu.";
                if (id == "-16") return "Błąd komunikacji z logiem.";
                if (id == "-17") return "Błąd zapisu próbnego do logu.";
                if (id == "-18") return "Brak identyfikatora grupy.";
                if (id == "-19") return "Brak identyfikatora sesji.";
                if (id == "-20") return "Błąd ustawiania parametrów połączenia.";
                if (id == "-21") return "Błąd odczytu numeru wersji z bazy danych.";
                if (id == "-22") return "Niezgodność wersji bazy i programu.";
                if (id == "-23") return "Brak parametrów w tabeli.";
                if (id == "-24") return "Nieoczekiwany błąd wywołania hierarchicznego.";
                if (id == "-25") return "Brak wartości.";
                if (id == "-26") return "Błąd pobierania wartości.";
                if (id == "-27") return "Wykryto niezgodność identyfikatora statycznego dla wątku.";
                if (id == "-28") return "Błąd inicjalizacji warstwy funkcji.";
                if (id == "-29") return "Nieobsłużony błąd warstwy funkcji.";
                if (id == "-30") return "Nieobsłużony błąd komunikatu."; 
            }

            // A null id reaches here too and produces empty parentheses, because concatenating
            // null adds nothing.
            return "Niezdefiniowany komunikat (" + id + ").";
        }

        /// <summary>
        /// Uses the older sending numbering, 0 to -9. Codes from GlobInit.zwrocStaryKodBledu land
        /// in this range: for example, "-22" becomes "-3", which reads "Błąd konfiguracji.".
        /// </summary>
        public static string getStrWysylkaWTleOld(string id)
        {
            if (id != null)
            {
                if (id == "0") return "Wiadomość zapisano do skrzynki nadawczej.";
                if (id == "-1") return "Nieoczekiwany błąd.";
                if (id == "-2") return "Błąd inicjalizacji.";
                if (id == "-3") return "Błąd konfiguracji.";
                if (id == "-4") return "Błąd parametrów wiadomości.";
                if (id == "-5") return "Błąd tworzenia wiadomości.";
                if (id == "-6") return "Błąd tworzenia połączenia.";
                if (id == "-7") return "Błąd wysyłania wiadomości.";
                if (id == "-8") return "Błąd zapisu wiadomości do skrzynki nadawczej.";
                if (id == "-9") return "Błąd tworzenia zdarzenia.";
            }

            return "Niezdefiniowany komunikat (" + id + ").";
        }

        public static string getStrTworzenieICSOld(string id)
        {
            if (id != null)
            {
                if (id == "-1") return "Nieoczekiwany błąd.";
                if (id == "-2") return "Błąd inicjalizacji.";
                if (id == "-3") return "Błąd konfiguracji.";
                if (id == "-4") return "Błąd tworzenia treści kalendarza.";
                if (id == "-5") return "Błąd zapisu treści kalendarza do pliku ICS.";
            }

            return "Niezdefiniowany komunikat (" + id + ").";
        }

    }
}

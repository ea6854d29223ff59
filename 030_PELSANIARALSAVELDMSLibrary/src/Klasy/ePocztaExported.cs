using System;

using System.Windows.Forms;

using PELSANIA.RALSAVEL.DMS.Library.Klasy;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// Klasa zawierająca wywoływane metody w programie Ralsavel
    /// </summary>
    public static class ePocztaExported
    {
        /// <summary>
        /// Wysyła wiadomość w tle
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">Lp wymagana od 3.07.2010</param>
        /// <param name="IdFirmy">id firmy nadawcy</param>
        /// <param name="IdProgramu">symbol programu</param>
        /// <param name="IdUzytkownika">id użytkownika wywołującego program</param>
        /// <param name="TypKonta">stara wersja - ignorujemy</param>
        /// <returns>Zwraca puste słowo gdy wszystko przebiegło poprawnie, w przeciwnym wypadku zwraca komunikat błędu</returns>        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string WyslijWTle(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdFirmy,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdProgramu,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdUzytkownika,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string TypKonta)
        {
            // Every exported entry point follows the same pattern: success gives "", and any error
            // becomes message text from bladObslugi. No exception crosses into the host, which
            // receives an LPStr.
            string res = "";
            DomenaPoczty domena = null;
            try
            {
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("WyslijWTle", connectionString, "", IdSesji, IdFirmy,
                    IdProgramu, IdUzytkownika, TypKonta, "");

                // Each call creates its own DomenaPoczty and unloads it in finally, so no state
                // carries over between host calls through this object.
                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                // Both WyslijWTle and WyslijWTleEmail route to WyslijWTleOld with the same
                // arguments, so they behave the same. TypKonta is passed on even though it is
                // documented as ignored.
                res = pocztaFunctions.WyslijWTleOld(IdSesji, IdFirmy, IdProgramu,
                            IdUzytkownika, TypKonta);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                // false is passed here, while the Pobierz*, PobierzKomunikatBledu,
                // OpisBleduWysylkiWTle, KomunikatWysylkiWTle and OdbierzWTle entry points pass
                // true. Keep the flag per entry point when editing.
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                // In finally, so the domain is unloaded after both success and error. Setting it
                // to null has no effect beyond this call.
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Wysyła wiadomość email w tle
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">Lp wymagana od 3.07.2010</param>
        /// <param name="IdFirmy">id firmy nadawcy</param>
        /// <param name="IdProgramu">symbol programu</param>
        /// <param name="IdUzytkownika">id użytkownika wywołującego program</param>
        /// <param name="TypKonta">stara wersja - ignorujemy</param>
        /// <returns>Zwraca puste słowo gdy wszystko przebiegło poprawnie, w przeciwnym wypadku zwraca komunikat błędu</returns>        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string WyslijWTleEmail(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdFirmy,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdProgramu,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdUzytkownika,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string TypKonta)
        {
            // Identical in body to WyslijWTle apart from the name passed to the test hook.
            string res = "";
            DomenaPoczty domena = null;
            try
            {
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("WyslijWTleEmail", connectionString, "", IdSesji, IdFirmy,
                    IdProgramu, IdUzytkownika, TypKonta, "");

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.WyslijWTleOld(IdSesji, IdFirmy, IdProgramu,
                            IdUzytkownika, TypKonta);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Wysyła w tle wiadomości dla grupy
        /// </summary>        
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdGrupy">Lp grupy z bazy danych Ralsavel (dbo.grupowanie)</param>
        /// <param name="IdSesji">Lp wymagana od 3.07.2010</param>
        /// <param name="IdFirmy">id firmy nadawcy</param>
        /// <param name="IdProgramu">symbol programu</param>
        /// <param name="IdUzytkownika">id użytkownika wywołującego program</param>
        /// <param name="TypKonta">stara wersja - ignorujemy</param>
        /// <returns>Zwraca puste słowo gdy wszystko przebiegło poprawnie, w przeciwnym wypadku zwraca komunikat błędu</returns>                
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string WyslijWTleGrupa(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdGrupy,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdFirmy,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdProgramu,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdUzytkownika,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string TypKonta)
        {            
            string res = "";
            DomenaPoczty domena = null;
            try
            {
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("WyslijWTleGrupa", connectionString, IdGrupy, IdSesji, IdFirmy,
                    IdProgramu, IdUzytkownika, TypKonta, "");

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                // The argument order differs from WyslijWTleOld, with IdGrupy first.
                res = pocztaFunctions.WyslijWTleGrupa(IdGrupy, IdSesji, IdFirmy,
                            IdProgramu, IdUzytkownika, TypKonta);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Funkcja do wyświetlenia komunikatu na podstawie jego pozycji w tablicy
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">Id sesji zwracane przez funkcje wyślij w tle, wysyłaj grupa</param>
        /// <param name="KodWyjscia">Kod wyjścia do funkcji OpisBleduWysylkiWtle - wyświetlenie na podstawie kodu błędu</param>
        /// <returns>Zwraca ewentualny błąd lub pusty string</returns>        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PokazKomunikat(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string KodWyjscia)
        {
            string res = "";
            DomenaPoczty domena = null;
            try
            {                
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PokazKomunikat", connectionString, "", IdSesji,
                    "KodWyjscia = " + KodWyjscia);

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PokazKomunikat(IdSesji, KodWyjscia);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Funkcja do pobrania komunikatu na podstawie jego pozycji w tablicy
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">Id sesji zwracane przez funkcje wyślij w tle, wysyłaj grupa</param>
        /// <param name="KodPoziomu">Kod poziomu pobieranego komunikatu - wiadomość, ostrzeżenie, błąd</param>
        /// <returns>Typ komunkatu + Wyjśceie -> + Poziom -> + Komunikat -> </returns>        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PobierzKomunikatZLogu(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string KodPoziomu)
        {
            string res = "";
            DomenaPoczty domena = null; 
            try                
            {                
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PobierzKomunikatZLogu", connectionString, "", IdSesji,
                    "KodPoziomu = " + KodPoziomu);

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PobierzKomunikatZLogu(IdSesji, KodPoziomu);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                // true is passed here, unlike the send and show entry points.
                res = GlobInit.bladObslugi(ex, true);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Funkcja pobierająca komunikat z logu na podstawie przekazania jego kodu
        /// </summary>
        /// <param name="kodBledu">Kod błędu dla którego mamy pobrać komunikat</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PobierzKomunikatBledu(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string kodBledu)
        {
            string res = "";
            try
            {
                // No connection string is needed. The lookup is static and creates no
                // DomenaPoczty, so there is nothing to unload.
                GlobTest.sprawdzTrybTestowy("PobierzKomunikatBledu",
                    "kodBledu = " + kodBledu);

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                res = ePocztaStatic.PobierzKomunikatBledu(kodBledu);
                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, true);
            }

            return res;
        }

        /// <summary>
        /// Funkcja do pobrania komunikatu na podstawie jego pozycji w tablicy
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">Id sesji zwracane przez funkcje wyślij w tle, wysyłaj grupa</param>
        /// <param name="KodWyjscia">Kod wyjścia do funkcji OpisBleduWysylkiWtle - wyświetlenie na podstawie kodu błędu</param>
        /// <param name="KodPoziomu">Kod poziomu pobieranego komunikatu - wiadomość, ostrzeżenie, błąd</param>
        /// <returns>Odnowiony komunikat BOX_MES(...) z zagregowanymi komunikatami logu</returns>        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PobierzKomunikat(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string KodWyjscia,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string KodPoziomu)
        {
            string res = "";
            DomenaPoczty domena = null;
            try
            {                
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PobierzKomunikat", connectionString, "", IdSesji,
                    "KodWyjscia = " + KodWyjscia + "\nKodPoziomu = " + KodPoziomu);

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PobierzKomunikat(IdSesji, KodWyjscia, KodPoziomu);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, true);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Funkcja wyświetla komunikat z logu na podstawie IdSesji
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">Id sesji zwracane przez funkcje wyślij w tle, wysyłaj grupa</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PokazKomunikatZLogu(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji)
        {
            string res = "";
            DomenaPoczty domena = null;            
            try
            {
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PokazKomunikatZLogu", connectionString, "", IdSesji);

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PokazKomunikatZLogu(IdSesji);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Funkcja wyświetla komunikat jako okno informacyjne na podstawie IdGrupy
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdGrupy">ID grupowania w tabeli grupowanie, jeżeli string pusty to pobierze się cały log</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PokazOknoZLogu(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdGrupy)
        {
            string res = "";
            DomenaPoczty domena = null;
            try
            {                
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PokazOknoZLogu", connectionString, IdGrupy);

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PokazOknoZLogu(IdGrupy);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }        

        /// <summary>
        /// Funkcja zwracająca identyfikator obiektu z logu na podstawie IdSesji
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">Id sesji zwracane przez funkcje wyślij w tle, wysyłaj grupa</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PobierzObiektIdZLogu(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji)
        {
            string res = "";
            DomenaPoczty domena = null;            
            try
            {
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PobierzObiektIdZLogu", connectionString, "", IdSesji);

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PobierzObiektIdZLogu(IdSesji);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Zwraca opis błędu na podstawie przekazanego kodu
        /// </summary>
        /// <param name="kodBledu">Pobrany kod z modułu poczta po wysłaniu wiadomości</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string OpisBleduWysylkiWTle(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string kodBledu)
        {
            string res = "";
            try
            {
                GlobTest.sprawdzTrybTestowy("OpisBleduWysylkiWTle", "KodBledu = " + kodBledu);

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                // Static lookup by code, with no DomenaPoczty and no connection.
                res = Komunikaty.getStrWysylkaWTleOld(kodBledu);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, true);
            }

            return res;
        }

        /// <summary>
        /// Funkcja do pobrania ostatniego komunikatu z moudłu ePoczty, niezależnie czy jest to błąd czy potwierdzenie
        /// </summary>
        /// <returns>Ostatni komunikat modułu</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string KomunikatWysylkiWTle()
        {
            string res = "";
            try
            {      
                GlobTest.sprawdzTrybTestowy("KomunikatWysylkiWTle");

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                // Returns whatever the last operation left in this static field, so the result
                // depends on the order of earlier host calls.
                res = PelsaniaGlob.lastKomunikat;
                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, true);
            }

            return res;
        }

        /// <summary>
        /// Funkcja wyświetlająca okno do wysyłki wiadomości
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">ID sesji użytkownika</param>
        /// <param name="IdFirmy">id firmy nadawcy</param>
        /// <param name="IdProgramu">symbol programu</param>
        /// <param name="IdUzytkownika">id użytkownika wywołującego program</param>
        /// <param name="TypKonta">stara wersja - ignorujemy</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PokazOknoDoWysylki(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdFirmy,            
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdProgramu,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdUzytkownika,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string TypKonta)
        {            
            string res = "";
            DomenaPoczty domena = null;
            try
            {                
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PokazOknoDoWysylki", connectionString, "", IdSesji, IdFirmy,
                    IdProgramu, IdUzytkownika, TypKonta, "");

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PokazOknoDoWysylki(IdSesji, IdFirmy, IdProgramu,
                            IdUzytkownika, TypKonta);

                GlobTest.sprawdzWartoscWyjscia(res); 
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }
            
            return res;
        }

        /// <summary>
        /// Funkcja wyświetlająca okno szablonów e-mail (wybór albo zarządzanie)
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">ID sesji użytkownika</param>
        /// <param name="IdFirmy">id firmy nadawcy</param>
        /// <param name="IdProgramu">symbol programu</param>
        /// <param name="IdUzytkownika">id użytkownika wywołującego program</param>
        /// <param name="TypKonta">U - konto użytkownika, F - konto firmowe</param>
        /// <param name="Tryb">0 - wybór szablonu, 1 - zarządzanie szablonami</param>
        /// <returns>Id wybranego szablonu (tryb 0), 0 gdy nie wybrano, albo kod błędu</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PokazOknoSzablonow(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdFirmy,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdProgramu,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdUzytkownika,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string TypKonta,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string Tryb)
        {
            string res = "";
            DomenaPoczty domena = null;
            try
            {
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PokazOknoSzablonow", connectionString, "", IdSesji, IdFirmy,
                    IdProgramu, IdUzytkownika, TypKonta, "Tryb = " + Tryb);

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PokazOknoSzablonow(IdSesji, IdFirmy, IdProgramu, IdUzytkownika, TypKonta, Tryb);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Funkcja wyświetlająca okno przypisania szablonów do operacji
        /// </summary>
        /// <param name="connectionString">Parametr do połączenia z bazą danych Ralsavel</param>
        /// <param name="IdSesji">ID sesji użytkownika</param>
        /// <param name="IdFirmy">id firmy nadawcy</param>
        /// <param name="IdProgramu">symbol programu</param>
        /// <param name="IdUzytkownika">id użytkownika wywołującego program</param>
        /// <param name="TypKonta">U - konto użytkownika, F - konto firmowe</param>
        /// <returns>0 albo kod błędu</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string PokazOknoPrzypisaniaSzablonow(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdFirmy,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdProgramu,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdUzytkownika,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string TypKonta)
        {
            string res = "";
            DomenaPoczty domena = null;
            try
            {
                //testowanie aplikacji bez dostępu do ralsavel (ePocztaRalsavel.libRalsavel())
                GlobTest.sprawdzTrybTestowy("PokazOknoPrzypisaniaSzablonow", connectionString, "", IdSesji, IdFirmy,
                    IdProgramu, IdUzytkownika, TypKonta, "");

                domena = new DomenaPoczty();

                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                ePocztaFunctions pocztaFunctions = domena.ePocztaFunctionsCreateFunctionClass(connectionString);
                res = pocztaFunctions.PokazOknoPrzypisaniaSzablonow(IdSesji, IdFirmy, IdProgramu, IdUzytkownika, TypKonta);

                GlobTest.sprawdzWartoscWyjscia(res);
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, false);
            }
            finally
            {
                if (domena != null) { domena.Unload(); domena = null; }
            }

            return res;
        }

        /// <summary>
        /// Funkcja nieobsługiwana w nowej wersji - wyświetla komunikat błędu
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="IdSesji"></param>
        /// <param name="IdFirmy"></param>
        /// <param name="IdProgramu"></param>
        /// <param name="IdUzytkownika"></param>
        /// <param name="TypKonta"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public static string OdbierzWTle(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string connectionString,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdSesji,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdFirmy,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdProgramu,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string IdUzytkownika,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string TypKonta)
        {
            // Never sends anything. The return value stays "" unless showing the message throws,
            // so the host cannot detect the failure from the result.
            string res = "";
            try
            {                
                //rejestracja skorki
                ePocztaStatic.RejestrujSkorkeRalsavel();

                // funkcji nie ma w nowej wersji ePoczty 
                Utils.ErrorMessage("Błąd. Nieoczekiwane wywołanie funkcji OdbierzWTle()");
            }
            catch (Exception ex)
            {
                res = GlobInit.bladObslugi(ex, true);
            }
            return res;
        }
    }
}

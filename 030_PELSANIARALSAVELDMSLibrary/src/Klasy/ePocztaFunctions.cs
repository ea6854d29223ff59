/*
 * Exposes e-mail operations that take string identifiers and return a string exit code or message
 * text. The constructor builds one Global from the connection parameters and two helpers that
 * share it by reference. The sending and window operations follow one pattern: create a Log for a
 * group and session, check identifiers and the database version, configure the account, run the
 * action, and end by throwing an ExitException. The outer catch turns that exception's exit code
 * into the return value. After a window operation, negative codes are shown to the user through
 * PokazKomunikat. Log and message views are modal WinForms dialogs.
 */
using PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS;
using Rebex.Mail;
using Rebex.Mime;
using System;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    [Serializable]
    public class ePocztaFunctions
    {
        /// <summary>
        /// glob carries the connection string and shared state; init and test receive it by
        /// reference, and the operations below read glob.ConnectionString from it.
        /// </summary>
        Global glob = null;
        GlobInit init = null; // funkcje inicjalizacyjne
        GlobTest test = null; 

        //Konstruktor wymagany do uruchamiania clasy w drugiej domenie
        public ePocztaFunctions(string parametryPolaczenia)
        {
            try
            {
                glob = new Global(parametryPolaczenia);
                init = new GlobInit(ref glob);
                test = new GlobTest(ref glob);
            }
            catch (Exception ex)
            {
                // Any failure while building the helpers is reported as an ExitException carrying
                // "-28" and the original message.
                throw new ExitException("-28", ex.Message);
            }
        }

        /// <summary>
        /// Sends through WyslijWTleEmail, records the last session, code and message in
        /// PelsaniaGlob, then converts non-positive codes with GlobInit.zwrocStaryKodBledu.
        /// Positive codes are returned unchanged. A non-numeric code, -9 or -22 shows an error box
        /// and returns "-1".
        /// </summary>
        public string WyslijWTleOld(string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta)
        {
            string kodWyjscia = "";

            try
            {
                test.ustawTrybTestowy("WyslijWTle", IdSesji, TypKonta);

                // wysyłka emaili
                kodWyjscia = WyslijWTleEmail(IdSesji, IdFirmy, IdProgramu, IdUzytkownika, TypKonta);
            }
            catch (Exception ex)
            {
                // "-24" means the sending call itself threw instead of returning a code.
                kodWyjscia = "-24";
                GlobTest.sprawdzWartosc(kodWyjscia + ". " + ex.Message, 1);
            }

            // ustawienie ostatnio używanych kodów wyjścia
            PelsaniaGlob.lastIdSesji = IdSesji;
            PelsaniaGlob.lastKodWyjscia = kodWyjscia;
            // The message is fetched with level "1" after every call, whether the code signals
            // success or failure.
            PelsaniaGlob.lastKomunikat = PobierzKomunikat(IdSesji, kodWyjscia, "1");

            // konwersja kodu wyjścia po wysyłce emaili
            int kod = -1;
            try
            {
                kod = int.Parse(kodWyjscia);

                if (kod <= 0)
                {
                    // Example: a code of "-22" throws here, the catch below shows the version
                    // hint, and "-1" is returned instead of a converted code.
                    if (kod == -9 || kod == -22)
                        throw new Exception("Sprawdź numer wersji bazy i programu");
                    
                    kodWyjscia = GlobInit.zwrocStaryKodBledu(kod.ToString());
                }

                GlobTest.sprawdzWartosc("Kod po konwersji: " + kodWyjscia, 1);
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Wystąpił błąd. " + ex.Message);
                kodWyjscia = "-1";
            }
            return kodWyjscia;
        }

        /// <summary>
        /// Creates a fresh group id for each call, so every background send is logged as its own
        /// group.
        /// </summary>
        public string WyslijWTleEmail(string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta)
        {
            string kodWyjscia = "";
            try
            {
                test.ustawTrybTestowy("WyslijWTleEmail", IdSesji, TypKonta);
                string IdGrupy = Utils.getNewGuid();
                kodWyjscia = WyslijWTleGrupa(IdGrupy, IdSesji, IdFirmy, IdProgramu, IdUzytkownika, TypKonta);
            }
            catch (Exception ex)
            {
                kodWyjscia = "-24";
                GlobTest.sprawdzWartosc(kodWyjscia + ". " + ex.Message, 1);
            }
            return kodWyjscia;
        }
        
        public string WyslijWTleGrupa(string IdGrupy, string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta)
        {
            Log log = null;
            string exitCode = "";

            try
            {
                // An exception from the Log constructor is outside the inner try; unless it is an
                // ExitException it leaves this method, and WyslijWTleEmail then turns it into
                // "-24".
                log = new Log(glob.ConnectionString, IdGrupy, IdSesji);

                try
                {
                    test.ustawTrybTestowy("WyslijWTleGrupa", IdGrupy, IdSesji, TypKonta);

                    string nrWersjiBazy = "";
                    // Identifiers are checked and the database version is read before the inner
                    // try, so failures there skip the configuration-error mapping and go straight
                    // to the -11 handling below.
                    init.sprawdzIdentyfikatory(IdGrupy, IdSesji);
                    init.pobierzNrWersjiBazy(log, out nrWersjiBazy);

                    WysylkaWTle exp;
                    try
                    {
                        init.sprawdzZgodnoscWersji(log, nrWersjiBazy);
                        init.zapiszInitDoLogu(log, "WysylkaWTle");
                        init.ustawIdentyfikatory(log, IdFirmy, IdProgramu, IdUzytkownika, true);
                        init.ustawRodzajKonta(log, TypKonta, true);
                        init.pobierzFoldery(log);
                        init.blokujLinki(log);
                    }
                    catch (Exception ex)
                    {
                        // Technical errors are rethrown as a copy and keep their own exit data;
                        // every other failure, exit exception or not, becomes a generic
                        // configuration error with status TechnicalError.
                        if (Utils.isExitException(ex))
                        {
                            ExitException ee = (ExitException)ex;
                            if (ee.technicalErrorOccurred())
                                throw new ExitException(ee); // rzucenie wyjątkiem jest niezbędne aby nie blokować kolejnych wysyłek
                        }
                        throw new ExitException(log, "Konfiguracja", "Błąd konfiguracji.", Log.Status.TechnicalError, Log.Level.Info, true);
                    }

                    // WyslijEMailBezWolaniaOkna is expected to end by throwing an ExitException;
                    // if it returns normally, the throw that follows records a Status.Error exit.
                    exp = new WysylkaWTle(glob, IdGrupy, IdSesji);
                    
                    // wysyłka e-Maili
                    exp.WyslijEMailBezWolaniaOkna();

                    // błąd założeń
                    throw new ExitException(log, "Zakończenie", "Błąd założeń, nieprawidłowe wyjście.", Log.Status.Error, Log.Level.Details);
                }
                catch (Exception ex)
                {
                    // Only exceptions that Utils.throwIfExitException lets through reach the -11
                    // wrapping below.
                    Utils.throwIfExitException(ex);
                    throw new ExitException(log, "Zakończenie", "Nieoczekiwany błąd: " + ex.Message, Log.Status.Error, Log.Level.Details, null, true, "-11");
                }
            }
            catch (ExitException ex)
            {
                // The code comes from the thrown exit exception; an empty code becomes "-12", and
                // "-13" below is the fallback when no code was captured at all.
                exitCode = ex.getExitCode().ToString();
                if (string.IsNullOrEmpty(exitCode))
                    exitCode = "-12";
            }

            if (string.IsNullOrEmpty(exitCode))
                exitCode = "-13";

            GlobTest.sprawdzWartosc(exitCode, 1);

            return exitCode;
        }

        public string PobierzKomunikatZLogu(string IdSesji, string KodPoziomu)
        {
            string komunikat = "";

            try
            {
                // A failure returns the exception message as the result text, so callers always
                // receive a string and nothing is thrown.
                komunikat = ePocztaStatic.PobierzKomunikatZLogu(glob.ConnectionString, IdSesji, KodPoziomu);
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
            }

            return komunikat;
        }

        public string PobierzKomunikat(string IdSesji, string KodWyjscia, string KodPoziomu)
        {
            // Test mode records both codes in one descriptive text before the lookup.
            test.ustawTrybTestowy("PobierzKomunikat", IdSesji, "", "KodWyjscia = " + KodWyjscia + ", KodPoziomu = " + KodPoziomu);
            string komunikat = "";

            try
            {
                komunikat = ePocztaStatic.PobierzKomunikat(glob.ConnectionString, IdSesji, KodWyjscia, KodPoziomu);
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
            }

            GlobTest.sprawdzWartosc(komunikat, 1);
            return komunikat;
        }

        /// <summary>
        /// Always returns "0". An empty code counts as 0, and codes of -9 or higher, including all
        /// positive ones, open the session log window. Lower codes, for example "-24", show the
        /// text from Komunikaty.getStr, and a non-numeric code shows a conversion error.
        /// </summary>
        public string PokazKomunikat(string IdSesji, string KodWyjscia)
        {
            test.ustawTrybTestowy("PokazKomunikat", IdSesji, "", "KodWyjscia = " + KodWyjscia);

            try
            {
                int kod = 0;
                if (!string.IsNullOrEmpty(KodWyjscia))
                {
                    // konwersja kodu wyjścia
                    try
                    {
                        kod = int.Parse(KodWyjscia);
                    }
                    catch
                    {
                        throw new Exception("Błąd konwersji kodu wyjścia.");
                    }
                }

                if (kod >= -9)
                    PokazKomunikatZLogu(IdSesji);
                else
                {
                    string komunikat = Komunikaty.getStr(KodWyjscia);
                    Utils.ErrorMessage(komunikat);
                }
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Błąd pobierania komunikatu. " + ex.Message);
            }

            return "0";
        }

        public string PokazKomunikatZLogu(string IdSesji)
        {
            try
            {
                test.ustawTrybTestowy("PokazKomunikatZLogu", IdSesji);
                // The details window is modal; using disposes it once the user closes it.
                using (System.Windows.Forms.Form opis = new Formularze.OperacjaSzczegoly(glob, IdSesji))
                {
                    opis.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                string message2 = "Błąd w PokazKomunikatZLogu(). " + ex.Message;
                Utils.ErrorMessage(message2);
            }
            
            return "0";
        }

        /// <summary>
        /// Returns "-10" whether the group window was shown or an error box was displayed instead.
        /// </summary>
        public string PokazOknoZLogu(string IdGrupy)
        {
            try
            {
                test.ustawTrybTestowy("PokazOknoZLogu", IdGrupy, "", "", "");
                GlobInit.sprawdzIdGrupy(IdGrupy);
                using (System.Windows.Forms.Form okno = new Formularze.Operacje(glob, IdGrupy))
                {
                    okno.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Błąd w PokazOknoZLogu(). " + ex.Message);
            }

            return "-10";
        }

        public string PobierzObiektIdZLogu(string IdSesji)
        {
            string obiektId = "";
            try
            {
                test.ustawTrybTestowy("PobierzObiektIdZLogu", IdSesji);
                GlobInit.sprawdzIdSesji(IdSesji);
                // A missing object id gives "-25"; any exception yields the code from
                // Utils.getExitCode, with "-26" passed as its default.
                int? id = ProceduryWbudowane.PobierzObiektIdZLogu(glob, IdSesji);
                if (id != null)
                    obiektId = id.ToString();
                else
                    obiektId = "-25";
            }
            catch (Exception ex)
            {
                obiektId = Utils.getExitCode(ex, "-26");
            }

            GlobTest.sprawdzWartosc(obiektId, 1);
            return obiektId;
        }
          
        /// <summary>
        /// Same setup sequence as WyslijWTleGrupa, but without blokujLinki. A new group id is
        /// created here rather than passed in. The mail editing window's result becomes the exit
        /// code.
        /// </summary>
        public string PokazOknoDoWysylki(string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta)
        {
            Log log = null;
            string exitCode = "";

            try
            {
                string IdGrupy = Utils.getNewGuid();
                log = new Log(glob.ConnectionString, IdGrupy, IdSesji);
                
                try
                {
                    test.ustawTrybTestowy("PokazOknoDoWysylki", IdSesji, TypKonta);

                    string nrWersjiBazy = "";
                    init.sprawdzIdentyfikatory(IdGrupy, IdSesji);
                    init.pobierzNrWersjiBazy(log, out nrWersjiBazy);
                    try
                    {
                        init.sprawdzZgodnoscWersji(log, nrWersjiBazy);
                        init.zapiszInitDoLogu(log, "Okno wysyłki");
                        init.ustawIdentyfikatory(log, IdFirmy, IdProgramu, IdUzytkownika, true);
                        init.ustawRodzajKonta(log, TypKonta, true);
                        init.pobierzFoldery(log);
                        // (linkow nie da się zablokować podczas założeń w WZA, więc nie chcemy ostrzegać na wyrost)
                    }
                    catch (Exception ex)
                    {
                        if (Utils.isExitException(ex))
                        {
                            ExitException ee = (ExitException)ex;
                            if (ee.technicalErrorOccurred())
                                throw new ExitException(ee); // rzucenie wyjątkiem jest niezbędne aby nie blokować kolejnych wysyłek
                        }
                        throw new ExitException(log, "Konfiguracja", "Błąd konfiguracji.", Log.Status.TechnicalError, Log.Level.Info, true);
                    }

                    using (System.Windows.Forms.Form okno = new Formularze.EdycjaEmaila(glob, log, IdSesji))
                    {
                        string idMaila;
                        okno.ShowDialog();

                        // After the modal dialog closes, the loop waits in 200 ms steps while
                        // ID_Maila still reads "-2", and leaves with the first other value.
                        do
                        {
                            idMaila = ((Formularze.EdycjaEmaila)okno).ID_Maila;
                            if (idMaila == "-2")
                            {
                                System.Threading.Thread.Sleep(200);
                            }
                            else
                            {
                                break;
                            }
                        } while (true);
                        okno.Dispose();

                        // The mail id, passed through Utils.getIntOrNull, becomes the exit data of
                        // an Executed exit, which the outer catch turns into the return value.
                        throw new ExitException(log, "Okno wysyłki", "Wykonano.", Log.Status.Executed, Log.Level.Info, Utils.getIntOrNull(idMaila), true);
                    }
                }
                catch (Exception ex)
                {
                    Utils.throwIfExitException(ex);
                    throw new ExitException(log, "Zakończenie", "Nieoczekiwany błąd: " + ex.Message, Log.Status.Error, Log.Level.Details, null, true, "-11");
                }
            }
            catch (ExitException ex)
            {
                exitCode = ex.getExitCode().ToString();
                if (string.IsNullOrEmpty(exitCode))
                    exitCode = "-12";
            }

            if (string.IsNullOrEmpty(exitCode))
                exitCode = "-13";

            // komunikat, jeżeli nie ma potwierdzenia
            int exitCodeInt = (int)Utils.getIntOrNull(exitCode);
            // Negative exit codes are checked at level 0 and shown to the user through
            // PokazKomunikat; zero and positive ids return without a message.
            if (exitCodeInt < 0)
            {
                GlobTest.sprawdzWartosc(exitCode, 0);
                PokazKomunikat(IdSesji, exitCodeInt.ToString());
            }

            return exitCode;
        }
              
        /// <summary>
        /// Okno szablonów e-mail (Tryb 0 - wybór szablonu, 1 - zarządzanie szablonami); w trybie wyboru zwraca id
        /// wybranego szablonu, 0 gdy nie wybrano.
        /// </summary>
        public string PokazOknoSzablonow(string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta, string Tryb)
        {
            // Tryb is parsed inside the delegate, so a non-numeric mode fails within the window
            // step and ends as the -11 error. The dialog result decides the id: OK gives
            // okno.idWybranegoSzablonu, and any other close gives 0.
            return PokazOknoKonta("PokazOknoSzablonow", "Okno szablonów", IdSesji, IdFirmy, IdProgramu, IdUzytkownika, TypKonta, () =>
            {
                using (Formularze.Szablony okno = new Formularze.Szablony(glob, int.Parse(Tryb)))
                {
                    return okno.ShowDialog() == System.Windows.Forms.DialogResult.OK ? okno.idWybranegoSzablonu : 0;
                }
            });
        }

        /// <summary>
        /// Okno przypisania szablonów do operacji konta.
        /// </summary>
        public string PokazOknoPrzypisaniaSzablonow(string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta)
        {
            // Returns 0 once the assignment window closes, so the exit code carries no id here.
            return PokazOknoKonta("PokazOknoPrzypisaniaSzablonow", "Okno przypisania szablonów", IdSesji, IdFirmy, IdProgramu, IdUzytkownika, TypKonta, () =>
            {
                using (Formularze.PrzypisanieSzablonow okno = new Formularze.PrzypisanieSzablonow(glob))
                {
                    okno.ShowDialog();
                }
                return 0;
            });
        }

        // Ustawienia konta jak w PokazOknoDoWysylki, potem okno; id zwrócone przez okno jest kodem wyjścia.
        private string PokazOknoKonta(string nazwaFunkcji, string nazwaOperacji, string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta, Func<int> okno)
        {
            Log log = null;
            string exitCode = "";

            try
            {
                string IdGrupy = Utils.getNewGuid();
                log = new Log(glob.ConnectionString, IdGrupy, IdSesji);

                try
                {
                    test.ustawTrybTestowy(nazwaFunkcji, IdSesji, TypKonta);

                    string nrWersjiBazy = "";
                    init.sprawdzIdentyfikatory(IdGrupy, IdSesji);
                    init.pobierzNrWersjiBazy(log, out nrWersjiBazy);
                    try
                    {
                        init.sprawdzZgodnoscWersji(log, nrWersjiBazy);
                        init.zapiszInitDoLogu(log, nazwaOperacji);
                        init.ustawIdentyfikatory(log, IdFirmy, IdProgramu, IdUzytkownika, true);
                        init.ustawRodzajKonta(log, TypKonta, true);
                        init.pobierzFoldery(log);
                    }
                    catch (Exception ex)
                    {
                        if (Utils.isExitException(ex))
                        {
                            ExitException ee = (ExitException)ex;
                            if (ee.technicalErrorOccurred())
                                throw new ExitException(ee);
                        }
                        throw new ExitException(log, "Konfiguracja", "Błąd konfiguracji.", Log.Status.TechnicalError, Log.Level.Info, true);
                    }

                    // okno runs only after every configuration step succeeded; an exception from
                    // it reaches the catch below and becomes the -11 error.
                    int id = okno();
                    // Example: a selected template id of 7 returns "7"; a cancelled selection
                    // returns "0", which is not negative, so no message is shown.
                    throw new ExitException(log, nazwaOperacji, "Wykonano.", Log.Status.Executed, Log.Level.Info, id, true);
                }
                catch (Exception ex)
                {
                    Utils.throwIfExitException(ex);
                    throw new ExitException(log, "Zakończenie", "Nieoczekiwany błąd: " + ex.Message, Log.Status.Error, Log.Level.Details, null, true, "-11");
                }
            }
            catch (ExitException ex)
            {
                exitCode = ex.getExitCode().ToString();
                if (string.IsNullOrEmpty(exitCode))
                    exitCode = "-12";
            }

            if (string.IsNullOrEmpty(exitCode))
                exitCode = "-13";

            int exitCodeInt = (int)Utils.getIntOrNull(exitCode);
            // As in PokazOknoDoWysylki, only negative codes trigger the level-0 check and the user
            // message.
            if (exitCodeInt < 0)
            {
                GlobTest.sprawdzWartosc(exitCode, 0);
                PokazKomunikat(IdSesji, exitCodeInt.ToString());
            }

            return exitCode;
        }
    }
}

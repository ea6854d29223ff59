/*
 * Runs one job step that calls a DLL method by starting the helper zarzadzanieUslugamiWykonaj.exe
 * as a separate process. wykonaj first checks the action, then creates an empty message row in the
 * action session and commits it, and passes the server, the authentication flag, the action id and
 * the message row id on the helper's command line. After the helper exits, known exit codes become
 * fixed messages, and other failures use any text found in the message row. The message row is
 * deleted and the deletion committed whatever the outcome.
 */
using System;
using System.Diagnostics;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace zarzadzanieUslugamiBase
{
    public static class ObslugaBibliotekiStart
    {
        /// <summary>
        /// Throws on a missing DLL name, method name or file before anything is written. After
        /// that, every outcome other than a clean run ends in an exception, including a zero exit
        /// code when the message row holds text, except for the one action identified by the fixed
        /// name checked below.
        /// </summary>
        public static void wykonaj(string _serwer, bool _uwierzytelnianieWind, dbJOBSTEPS_ACTIONS _akcja)
        {
            if (String.IsNullOrEmpty(_akcja.details))
                throw new Exception("Nie podano nazwy biblioteki dll");
            if (String.IsNullOrEmpty(_akcja.details2))
                throw new Exception("Nie podano nazwy metody");
            if (!_akcja.sciezkaistnieje)
            {
                if (String.IsNullOrEmpty(_akcja.zwrocsciezke))
                    throw new Exception("Nie znaleziono biblioteki " + _akcja.details);
                else
                    throw new Exception("Nie znaleziono biblioteki " + _akcja.details + " w katalogu " + _akcja.zwrocsciezke);
            }

            // The row is saved with an empty value and committed, so it exists in the database
            // with its id before the helper starts; Reload refreshes the object from the database.
            WAPROERP_US_JOB_ACTIONS_COM info = new WAPROERP_US_JOB_ACTIONS_COM(_akcja.Session);
            info.value = "";
            info.Save();
            info.Session.CommitTransaction();
            info.Reload();
            try
            {
                Process proc;
                proc = new Process();
                proc.StartInfo.FileName = "zarzadzanieUslugamiWykonaj.exe";
                // Each value is wrapped in quotes without escaping, and the flag is sent as 1 or
                // 0. For example, server SQL01 with Windows authentication, action 15 and message
                // row 42 gives "SQL01" "1" "15" "42".
                proc.StartInfo.Arguments = "\"" + _serwer + "\" \"" + Convert.ToInt32(_uwierzytelnianieWind) + "\" \"" + _akcja.id + "\" \"" + info.id + "\" ";
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.CreateNoWindow = true;

                proc.Start();
                // Drains the redirected output asynchronously so the child cannot stall on a full
                // pipe; with no handler attached, the lines are discarded.
                proc.BeginOutputReadLine();

                if (_akcja.name != "Połączenie do huba TaxOrder") //Połączenie do huba TaxOrder żaden JOB nie może się wykonywać dłużej niż cztery godziny! 
                {
                    // 1000*60*60*4 = 14,400,000 ms, that is four hours; on timeout the helper is
                    // killed and the step fails, while the named action waits without limit.
                    if (false == proc.WaitForExit(1000 * 60 * 60 * 4))
                    {
                        proc.Kill();
                        throw new Exception("Wykonywanie zadania zostało przerwane ze względu na przekroczenie limitu czterech godzin. ");
                    }
                }
                else
                    proc.WaitForExit();
                // Codes 2 to 7 and 10 map to fixed messages, and the row text is not read for
                // them.
                if (proc.ExitCode != 0)
                {
                    switch (proc.ExitCode)
                    {
                        case 2:
                            throw new Exception("Brak przekazanych argumentów do pliku .exe");
                        case 3:
                            throw new Exception("Za mało przekazanych argumentów do pliku .exe");
                        case 4:
                            throw new Exception("Nie przekazano nazwy serwera");
                        case 5:
                            throw new Exception("Nie przekazano sposobu uwierzytelniania");
                        case 6:
                            throw new Exception("Nie przekazano ID czynności");
                        case 7:
                            throw new Exception("Nie przekazano ID komunikacji");
                        case 10:
                            throw new Exception("Wystąpił błąd podczas wykonywania czynności. Sczegóły w tabeli GANG_PORTAL_WUS_uruchom_procedure_log");
                        default:
                            // Unknown codes prefer the text the helper left in the message row;
                            // with an empty row any such code, negative included, is an error.
                            info.Reload();
                            string infodetails = info.value;
                            if (!String.IsNullOrEmpty(infodetails))
                            {
                                throw new Exception(infodetails);
                            }
                            else
                            {
                                if (proc.ExitCode != 0)
                                    throw new Exception("Błąd w wywołaniu metody z dll " + proc.ExitCode.ToString());
                            }
                            break;
                    }
                }
                else
                {
                    // A zero exit still fails when the message row holds text, except for the
                    // named action, whose row text is ignored when it succeeds.
                    if (_akcja.name != "Połączenie do huba TaxOrder")
                    {
                        info.Reload();
                        string infodetails = info.value;
                        if (!String.IsNullOrEmpty(infodetails))
                        {
                            throw new Exception(infodetails);
                        }
                    }
                }
            }
            catch
            {
                // Rethrows unchanged; the finally block still removes the message row.
                throw;
            }
            finally
            {
                // Runs on success and on every failure, including timeouts and process start
                // errors, so the message row never outlives the call.
                info.Delete();
                _akcja.Session.CommitTransaction();
            }
        }
    }
}

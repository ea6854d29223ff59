/*
 * Runs one job step that starts an external program and judges its result. wykonaj creates and
 * commits an empty message row, resolves the program path from the action's location setting, and
 * builds a quoted argument string from the action's parameters in lp order. It then starts the
 * program with a ten-minute limit. A non-zero exit code or any text found in the message row after
 * exit becomes an exception, and the row text takes precedence. The finally block deletes the row
 * and commits whatever the outcome, and zacytujArgument turns each value into exactly one
 * command-line argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Xpo;
using System.IO;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace zarzadzanieUslugamiBase
{
    public static class ObslugaExe
    {
        public static void wykonaj(string _serwer, bool _uwierzytelnianieWind, dbJOBSTEPS_ACTIONS _akcja)
        {
            if (String.IsNullOrEmpty(_akcja.details))
                throw new Exception("Nie podano nazwy pliku exe");

            WAPROERP_US_JOB_ACTIONS_COM info = new WAPROERP_US_JOB_ACTIONS_COM(_akcja.Session);
            info.value = "";
            info.Save();
            info.Session.CommitTransaction();
            info.Reload();
            try
            {
                string FileName = "";
                // The czynnosci location and any unrecognised location value use details as given.
                // The common-components location joins details to WAPROProduct.CommonPath, and the
                // product location joins it to the install folder of the product whose Id matches
                // the step's prg_kod.
                if (_akcja.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.czynnosci)
                    FileName = _akcja.details;
                else if (_akcja.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_komponentow_wspolnych)
                    FileName = Path.Combine(WAPROProduct.CommonPath, _akcja.details);
                else if (_akcja.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_produktu)
                {
                    var prd = WAPROProduct.Installed.ToList().Find(en => en.Id == _akcja.step_id.prg_kod);
                    if (prd == null)
                        throw new Exception("Brak zainstowanego produktu (1) " + _akcja.step_id.prg_kod + " na stanowsku " + Environment.MachineName);
                    // Takes the first instance that has both an install location and a display
                    // version; instances missing either are skipped, and having none fails the
                    // step.
                    var inst = prd.Instances.ToList().Find(en => !String.IsNullOrEmpty(en.InstallLocation) && !String.IsNullOrEmpty(en.DisplayVersion));
                    if (inst == null)
                        throw new Exception("Brak zainstowanego produktu " + _akcja.step_id.prg_kod + " na stanowsku " + Environment.MachineName);
                    FileName = Path.Combine(inst.InstallLocation, _akcja.details);
                }
                else
                    FileName = _akcja.details;

                string parametry = "";
                List<dbJOBSTEPS_ACTIONS_PARAM> prm = _akcja.dbJOBSTEPS_ACTIONS_PARAMs.ToList();
                // Sorts ascending by lp, so the command-line order follows lp; entries with equal
                // lp have no guaranteed order because List.Sort is unstable.
                prm.Sort((x, y) => x.lp > y.lp ? 1 : x.lp == y.lp ? 0 : -1);
                if (prm.Count > 0)
                {
                    prm.ForEach(en => {
                        // Stays an empty string when a typed parameter has no value, so it is
                        // still passed as "" and later arguments keep their positions.
                        dynamic temp = "";
                        // Names are matched case-insensitively after trimming, and these reserved
                        // names take runtime values instead of the stored value; for example,
                        // ID_KOMUNIKAT passes the id of the message row that is read back after
                        // exit.
                        if (en.name.ToUpper().Trim() == "SERWER") temp = (dynamic)_serwer;
                        else if (en.name.ToUpper().Trim() == "BAZA") temp = (dynamic)_akcja.step_id.database_guid.pobierz_nazwe_bazy();
                        else if (en.name.ToUpper().Trim() == "PRG_KOD") temp = (dynamic)(int)_akcja.step_id.prg_kod;
                        else if (en.name.ToUpper().Trim() == "ID_FIRMY") temp = (dynamic)_akcja.step_id.company_id;
                        else if (en.name.ToUpper().Trim() == "GUID_UZYTKOWNIKA") temp = (dynamic)"BRAKGUIDA";
                        else if (en.name.ToUpper().Trim() == "ID_KOMUNIKAT") temp = (dynamic)info.id;
                        else
                        {
                            // Typed values are parsed and then turned back into text. A malformed
                            // value therefore throws here and fails the step before the program
                            // starts, and date and decimal text is then written in the current
                            // culture's format.
                            if (en.param_type == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.data_czas)
                            {
                                if (!String.IsNullOrEmpty(en.value))
                                    temp = (dynamic)DateTime.Parse(en.value);
                            }
                            else if (en.param_type == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_calkowita)
                            {
                                if (!String.IsNullOrEmpty(en.value))
                                    temp = (dynamic)int.Parse(en.value);
                            }
                            else if (en.param_type == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_dziesietna)
                            {
                                if (!String.IsNullOrEmpty(en.value))
                                    temp = (dynamic)decimal.Parse(en.value);
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(en.value))
                                    temp = (dynamic)en.value.ToString();
                            }
                        }
                        // Each value becomes one quoted argument followed by a space; for example,
                        // values SQL01 and 5 give "SQL01" "5" .
                        parametry += zacytujArgument((string)temp.ToString());
                    });
                }

                Process proc = new Process()
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = FileName,
                        Arguments = parametry,
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true
                    }
                };
                proc.Start();
                proc.BeginOutputReadLine();

                // 1000*60*10 = 600,000 ms, that is ten minutes; on timeout the program is killed
                // and the step fails.
                if (false == proc.WaitForExit(1000 * 60 * 10))
                {
                    proc.Kill();
                    throw new Exception("Za długi czas oczekiwania");
                }
                // On a non-zero exit, the row text, if any, is the error; otherwise the exit code
                // is reported together with the resolved program path.
                if (proc.ExitCode != 0)
                {
                    info.Reload();
                    string infodetails = info.value;
                    if (!String.IsNullOrEmpty(infodetails))
                    {
                        throw new Exception(infodetails);
                    }
                    else
                    {
                        // With an empty message row, any non-zero exit code, negative included,
                        // is reported as an error.
                        if (proc.ExitCode != 0)
                            throw new Exception("Aplikacja " + FileName + " zwróciła błąd " + proc.ExitCode);
                    }
                }
                else
                {
                    // A zero exit still fails when the message row holds text.
                    info.Reload();
                    string infodetails = info.value;
                    if (!String.IsNullOrEmpty(infodetails))
                    {
                        throw new Exception(infodetails);
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success and on every failure, including parse errors, a missing product
                // and timeouts, so the message row is always removed and committed.
                info.Delete();
                _akcja.Session.CommitTransaction();
            }
        }

        /// <summary>
        /// Quotes one value by the Windows command-line parsing rules. Backslashes are counted and
        /// written only once the next character is known: before a quote they are doubled and one
        /// more escapes the quote, before the closing quote they are doubled, and elsewhere they
        /// stay as they are. For example, a"b becomes "a\"b", C:\dir\ becomes "C:\dir\\", and null
        /// gives "".
        /// </summary>
        private static string zacytujArgument(string wartosc)
        {
            StringBuilder sb = new StringBuilder("\"");
            int ukosniki = 0;
            foreach (char znak in wartosc ?? "")
            {
                if (znak == '\\') { ukosniki++; continue; }
                sb.Append('\\', znak == '"' ? ukosniki * 2 + 1 : ukosniki);
                ukosniki = 0;
                sb.Append(znak);
            }
            sb.Append('\\', ukosniki * 2);
            return sb.Append("\" ").ToString();
        }
    }
}

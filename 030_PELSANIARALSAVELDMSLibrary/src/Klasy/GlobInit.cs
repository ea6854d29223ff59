/*
 * Helpers for a call's start-up and error handling, built around one Global object whose fields
 * they fill. They check the group and session ids, map the company, program and user ids, and read
 * and compare the database version. They also load the account configuration, the folder
 * dictionaries and the link-blocking flag. Failures become ExitException codes, and most of them
 * are logged through Log as TechnicalError. bladObslugi turns any exception into the code or
 * message a caller returns. zwrocStaryKodBledu folds the current codes into the older, coarser
 * grouping.
 */
using System;
using System.Data;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    [System.Serializable]
    public class GlobInit
    {
        /// <summary>
        /// Every instance method reads or writes this Global; the static methods do not use it, so
        /// they can be called without an instance.
        /// </summary>
        private Global glob = null;

        public GlobInit(ref Global glob)
        {
            this.glob = glob;
        }

        /// <summary>
        /// Starts from "-29". For an ExitException the code comes from Utils.getExitCode and the
        /// text is that code's Komunikaty message plus getDetails(). Any other exception keeps
        /// "-29" and adds ex.Message. For example, a plain exception with zwrocKomunikat false
        /// returns "-29". If building the result fails in any way, "-30" is returned.
        /// </summary>
        public static string bladObslugi(System.Exception ex, bool zwrocKomunikat)
        {
            string exitCode = "-29";
            try
            {
                string komunikat = Komunikaty.getStr(exitCode);
                if (Utils.isExitException(ex))
                {

                    ExitException ee = (ExitException)ex;
                    exitCode = Utils.getExitCode(ee);
                    komunikat = Komunikaty.getStr(exitCode) + " " + ee.getDetails();
                }
                else komunikat += ". " + ex.Message;


                if (zwrocKomunikat || PelsaniaGlob.trybTestowy)
                {
                    // Only with zwrocKomunikat true is the returned code replaced by the message
                    // text. In test mode the alert shows the text either way, and
                    // sprawdzWartoscWyjscia receives whatever will be returned.
                    if (zwrocKomunikat)
                        exitCode = komunikat;

                    if (PelsaniaGlob.trybTestowy)
                    {
                        Utils.Alert("TrybTestowy.\n" + komunikat);
                        GlobTest.sprawdzWartoscWyjscia(exitCode);
                    }
                }
            }
            catch
            {
                exitCode = "-30";
            }

            return exitCode;
        }

        /// <summary>
        /// The group is checked first, so when both ids are empty the caller gets "-18", not "-19".
        /// </summary>
        public void sprawdzIdentyfikatory(string IdGrupy, string IdSesji)
        {
            sprawdzIdGrupy(IdGrupy);
            sprawdzIdSesji(IdSesji);
        }

        public static void sprawdzIdGrupy(string IdGrupy)
        {
            if (string.IsNullOrEmpty(IdGrupy))
            {
                throw new ExitException("-18");
            }
        }

        public static void sprawdzIdSesji(string IdSesji)
        {
            if (string.IsNullOrEmpty(IdSesji))
            {
                throw new ExitException("-19");
            }
        }

        /// <summary>
        /// The ids are assigned in order. If a later one fails, the earlier ones stay set. The
        /// failure is logged as TechnicalError and rethrown as an ExitException whose code comes
        /// from that status.
        /// </summary>
        public void ustawIdentyfikatory(Log log, string IdFirmy, string IdProgramu, string IdUzytkownika, bool wymagane)
        {
            try
            {
                glob.IdFirmy = Utils.getIntOrNull(IdFirmy, wymagane);
                glob.IdProgramu = Utils.getIntOrNull(IdProgramu, wymagane);
                glob.IdUzytkownika = Utils.getIntOrNull(IdUzytkownika, wymagane);
            }
            catch (System.Exception e)
            {
                throw new ExitException(log, "Inicjalizacja", "Błąd mapowania identyfikatorów. " + e.Message, Log.Status.TechnicalError, Log.Level.Details);
            }
        }


        /// <summary>
        /// The log parameter is not used. A failed read throws "-21" without any log entry, and
        /// nrWersji stays "" until the read succeeds.
        /// </summary>
        public void pobierzNrWersjiBazy(Log log, out string nrWersji)
        {
            nrWersji = "";
            try
            {
                nrWersji = ProceduryWbudowane.ZwrocNrWersji(glob);
            }
            catch (System.Exception)
            {
                throw new ExitException("-21");
            }
        }

        /// <summary>
        /// Trial write that proves the log works. Any failure, including a null log, becomes "-17".
        /// </summary>
        public void zapiszInitDoLogu(Log log, string nazwaOperacji)
        {
            try
            {
                log.Add(nazwaOperacji, "Inicjalizacja OK.", Log.Status.Processing, Log.Level.Details);
            }
            catch (System.Exception)
            {
                throw new ExitException("-17");
            }
        }

        /// <summary>
        /// Exact string comparison, so "9.00.00" counts as a mismatch. Outside test mode the dialog
        /// is optional and a mismatch always throws. In test mode, answering yes returns and lets
        /// the call go on.
        /// </summary>
        public void sprawdzZgodnoscWersji(Log log, string nrWersjiBazy, bool pokazujKomunikaty = false)
        {
            if(nrWersjiBazy != "9.00.0")
            {
                string msg = "Wersja bazy i wersja programu różnią się. Wersja programu: 9.00.0, wersja bazy: " + nrWersjiBazy;

                if (!PelsaniaGlob.trybTestowy)
                {
                    if (pokazujKomunikaty)
                        Utils.ErrorMessage(msg);
                }
                else
                {
                    if (Utils.Pytanie2(msg + "\nCzy kontynuować w trybie testowym?"))
                        return;
                }
                // The mismatch is logged as TechnicalError. "-22" is the code used if writing to
                // the log itself fails.
                throw new ExitException(log, "Konfiguracja", msg, Log.Status.TechnicalError, Log.Level.Details, null, false, "-22");
            }
        }

        public void ustawRodzajKonta(Log log, string TypKonta, bool wymagane)
        {
            try
            {
                // "U" and "F" are matched without regard to case. With wymagane false, an unknown
                // or empty type leaves KontoIndywidualne as it was, and the configuration below is
                // read with that earlier value.
                string typKonta = Utils.notNull(Utils.getStr(TypKonta, wymagane));
                if (typKonta.ToUpper() == "U")
                    glob.KontoIndywidualne = true;
                else if (typKonta.ToUpper() == "F")
                    glob.KontoIndywidualne = false;
                else if (wymagane) throw new System.Exception("Nieznany typ (" + TypKonta + ").");
            }
            catch (Exception e)
            {
                throw new ExitException(log, "Konfiguracja", "Błąd wyboru konta. " + e.Message, Log.Status.TechnicalError, Log.Level.Details);
            }

            try
            {
                DataTable dt = ProceduryWbudowane.PobierzKonfiguracje(glob, (bool)glob.KontoIndywidualne);
                // The error text says "Konto firmowe" only for TypKonta "F" or "f". Any other
                // value, including "U", is reported as a user account.
                if (dt.Rows.Count <= 0)
                {
                    string typKonta = "";
                    if (TypKonta == "F" || TypKonta== "f")
                        typKonta = "Konto firmowe";
                    else
                        typKonta = "Konto użytkownika";

                    string msg = typKonta + " nie zostało zdefiniowane w programie RALSAVEL e-Poczta.";
                    throw new ExitException(log, "Konfiguracja", msg, Log.Status.TechnicalError, Log.Level.Details);
                }

                // Only the first row is used. Numeric columns go through int.Parse and flags
                // through bool.Parse, which accepts only "True" or "False" in any case. A value
                // such as "1" or an empty DBNull text throws, and it is reported as a settings
                // read error.
                glob.IdKonfiguracji = int.Parse(dt.Rows[0]["Id"].ToString());
                glob.NazwaKonta = dt.Rows[0]["Nazwa"].ToString();
                glob.AdresEmail = dt.Rows[0]["Adres_Email"].ToString();
                glob.Haslo = dt.Rows[0]["Haslo"].ToString();
                glob.Login = dt.Rows[0]["Login"].ToString();

                glob.SerwerPocztyWych = dt.Rows[0]["Serwer_Poczty_Wychodzacej"].ToString();
                glob.PortPocztyWych = int.Parse(dt.Rows[0]["Port_Poczty_Wychodzacej"].ToString());
                glob.SSLPocztyWych = dt.Rows[0]["SSL_Poczty_Wychodzacej"].ToString();
                glob.AutPocztyWych = dt.Rows[0]["Aut_Poczty_Wychodzacej"].ToString();

                glob.SerwerPocztyPrzych = dt.Rows[0]["Serwer_Poczty_Przychodzacej"].ToString();
                glob.PortPocztyPrzych = int.Parse(dt.Rows[0]["Port_Poczty_Przychodzacej"].ToString());
                glob.SSLPocztyPrzych = dt.Rows[0]["SSL_Poczty_Przychodzacej"].ToString();
                glob.AutPocztyPrzych = dt.Rows[0]["Aut_Poczty_Przychodzacej"].ToString();

                glob.OdbierzAutomatycznie = bool.Parse(dt.Rows[0]["Odbierz_Automatycznie"].ToString());
                glob.Interwal = int.Parse(dt.Rows[0]["Interwal"].ToString());

                glob.KasujEmaile = int.Parse(dt.Rows[0]["Kasuj_Emaile"].ToString());

                glob.ImapPocztyPrzych = bool.Parse(dt.Rows[0]["Imap_Poczty_Przychodzacej"].ToString());

                // The mailbox number is fixed at 2 and is not taken from the row.
                glob.Nr_skrzynki = 2;

                glob.PotwierdzenieOdbioru = bool.Parse(dt.Rows[0]["Potwierdzenie_Odbioru"].ToString());

                glob.OauthSystem = dt.Rows[0]["OAUTH_SYSTEM"].ToString();
            }
            catch (System.Exception e)
            {
                Utils.throwIfExitException(e);
                throw new ExitException(log, "Konfiguracja", "Błąd odczytu ustawień konta. " + e.Message, Log.Status.TechnicalError, Log.Level.Details);
            }

        }

        /// <summary>
        /// The folder table is added to glob.ds only when no table named EmailFolder exists yet, so
        /// repeated calls reuse what was loaded. The two dictionaries are cleared and rebuilt on
        /// each call: KOD to ID_FOLDERU, and ID_FOLDERU to NAZWA_FOLDERU.
        /// </summary>
        public void pobierzFoldery(Log log)
        {
            try
            {
                if (glob.ds.Tables["EmailFolder"] == null)
                    glob.ds.Tables.Add(ProceduryWbudowane.PobierzFoldery(glob, null, null, null, null, true));

                glob.dictIdKod.Clear();
                glob.dictIdNazwa.Clear();
                // The rows are read from the first table in glob.ds.
                for (int i = 0; i < glob.ds.Tables[0].Rows.Count; i++)
                {
                    glob.dictIdKod.Add(glob.ds.Tables[0].Rows[i]["KOD"].ToString(), int.Parse(glob.ds.Tables[0].Rows[i]["ID_FOLDERU"].ToString()));
                    glob.dictIdNazwa.Add(int.Parse(glob.ds.Tables[0].Rows[i]["ID_FOLDERU"].ToString()), glob.ds.Tables[0].Rows[i]["NAZWA_FOLDERU"].ToString());
                }
            }
            catch (System.Exception e)
            {
                throw new ExitException(log, "Inicjalizacja", "Błąd pobierania folderów. " + e.Message, Log.Status.TechnicalError, Log.Level.Details);               
            }
        }

        /// <summary>
        /// Only rows with Kod "BlokujLinki" have any effect. A value of exactly "1" sets true and
        /// anything else sets false. With several such rows the last one wins; with none,
        /// BlokujLinki keeps its earlier value.
        /// </summary>
        public void blokujLinki(Log log)
        {
            try
            {
                DataTable dt = ProceduryWbudowane.PobierzKonfiguracjePoz(glob);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    switch (dt.Rows[i]["Kod"].ToString())
                    {
                        case "BlokujLinki":
                            if (dt.Rows[i]["wartosc"].ToString() == "1")
                                glob.BlokujLinki = true;
                            else
                                glob.BlokujLinki = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new ExitException(log, "Inicjalizacja", "Błąd blokowania linków. " + e.Message, Log.Status.TechnicalError, Log.Level.Details);
            }
        }

        /// <summary>
        /// Maps a current code to the index of the group that lists it: index 0 returns "0" and
        /// index i returns "-i". For example, "-22" is found in group 3 and gives "-3", "0" gives
        /// "-1", and "-3" gives "0". A null nowyKod fails in ToString and is rethrown as a
        /// conversion error.
        /// </summary>
        public static string zwrocStaryKodBledu(string nowyKod)
        {
            string exitCode = "";
            try
            {
                string[] kody = new string[10];
                kody[0] = "-3";
                kody[1] = "0,-1,-4,-5,-6,-7,-10,-11,-12,-13,-14,-15,-24";
                kody[2] = "-16,-17,-18,-19,-20,-21";
                kody[3] = "-9,-22";
                kody[4] = "-23";
                kody[5] = "-8";
                kody[6] = "";
                kody[7] = "-2";

                string szukaj = "," + nowyKod.ToString() + ",";

                // Only indices 0 to 7 are searched. Wrapping both sides in commas forces a
                // whole-code match, so "-1" does not match inside "-14".
                for (int i = 0; i <= 7; i++)
                {
                    string kod = "," + kody[i] + ",";
                    if (kod.Contains(szukaj))
                    {
                        exitCode = i.ToString();
                        if (i != 0)
                            exitCode = "-" + i.ToString();
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new System.Exception("Błąd konwersji na poprzedni kod błędu. " + e.Message);
            }

            // A code found in no group, such as "-99", falls back to "-1".
            if (string.IsNullOrEmpty(exitCode)) exitCode = "-1";

            return exitCode;
        }
    }
}

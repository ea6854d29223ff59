/*
 * Test-mode support for the library. Instance methods build a breadcrumb of called functions in
 * the shared Global.functionName. All sprawdzTrybTestowy overloads lead to one dialog that lists
 * the non-empty call parameters and lets the user switch test mode off for the rest of the
 * process. The other helpers show values and exit codes, and a static counter numbers ad-hoc
 * alerts.
 */
namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// Test-mode helper bound to one Global instance; function-name tracking and dialogs run only
    /// when PelsaniaGlob test settings are on.
    /// </summary>
    [System.Serializable]
    public class GlobTest
    {
        /// <summary>
        /// Only the instance methods touch this Global; the static helpers need no instance.
        /// </summary>
        private Global glob = null;

        public GlobTest(ref Global glob)
        {
            this.glob = glob;
        }

        /// <summary>
        /// Aktywuje funkcje wyświetlania komunikatu alert() z nr kolejnym alertu. 
        /// </summary>
        private static bool alertActivated;

        public static void activeAlert(bool active)
        {
            alertActivated = active;
        }

        /// <summary>
        /// This static counter is shared by all instances and never reset, so alerts are numbered
        /// 1, 2, 3 across the whole process.
        /// </summary>
        private static int alertPoints;

        public static void alert()
        {
            if (alertActivated)
            {
                alertPoints++;
                Utils.AlertStd("Alert nr: " + alertPoints);
            }
        }

        /// <summary>
        /// Acts only when poziomTestu &gt; 0. reset clears the name first, and an empty name simply
        /// takes nazwaFunkcji. Otherwise, with hierarchicznie, "Init" then "Wyslij" gives
        /// "Init(...) -&gt; Wyslij". Without hierarchicznie, a non-empty name stays unchanged.
        /// </summary>
        private void ustawNazweFunkcji(string nazwaFunkcji, bool hierarchicznie, bool reset)
        {
            try
            {
                if (PelsaniaGlob.poziomTestu > 0)
                {
                    if (reset)
                        glob.functionName = "";

                    if (string.IsNullOrEmpty(glob.functionName))
                        glob.functionName = nazwaFunkcji;
                    else if (hierarchicznie)
                        glob.functionName += "(...) -> " + nazwaFunkcji;
                }

            }
            catch (System.Exception)
            {
                throw new ExitException("-11");
            }
        }

        public void usunNazweFunkcji()
        {
            glob.functionName = "";
        }

        public void ustawTrybTestowy(string nazwaFunkcji, string IdSesji)
        {
            ustawTrybTestowy(nazwaFunkcji, "", IdSesji, "", "");
        }

        public void ustawTrybTestowy(string nazwaFunkcji, string IdSesji, string TypKonta)
        {
            ustawTrybTestowy(nazwaFunkcji, "", IdSesji, TypKonta, "");
        }

        public void ustawTrybTestowy(string nazwaFunkcji, string IdSesji, string TypKonta, string inneParametry)
        {
            ustawTrybTestowy(nazwaFunkcji, "", IdSesji, TypKonta, inneParametry);
        }

        /// <summary>
        /// With poziomTestu &gt; 0, the name is appended with " -&gt; ", for example "Init -&gt;
        /// Wyslij". The dialog call follows, but it shows something only while trybTestowy is on.
        /// </summary>
        public void ustawTrybTestowy(string nazwaFunkcji, string IdGrupy, string IdSesji, string TypKonta, string inneParametry)
        {
            if (PelsaniaGlob.poziomTestu > 0)
            {
                if (string.IsNullOrEmpty(glob.functionName))
                    glob.functionName = nazwaFunkcji;
                else
                    glob.functionName += " -> " + nazwaFunkcji;

                sprawdzTrybTestowy(glob, glob.ParametryPolaczenia, IdGrupy, IdSesji, TypKonta, inneParametry);
            }
        }

        private static void sprawdzTrybTestowy(Global glob, string connectionParams, string IdGrupy, string IdSesji, string TypKonta, string inneParametry)
        {
            // The nullable ids become text through Utils.notNull; empty ones are left out of the
            // dialog.
            string IdFirmy = Utils.notNull(glob.IdFirmy);
            string IdProgramu = Utils.notNull(glob.IdProgramu);
            string IdUzytkownika = Utils.notNull(glob.IdUzytkownika);

            sprawdzTrybTestowy(glob.functionName, connectionParams, IdGrupy, IdSesji, IdFirmy, IdProgramu, IdUzytkownika, TypKonta, inneParametry);
        }

        /// <summary>
        /// Every overload ends here. Any exception is only shown in an alert, so this check never
        /// stops the calling method.
        /// </summary>
        public static void sprawdzTrybTestowy(string nazwaMetody, string connectionParams, string IdGrupy, string IdSesji, string IdFirmy, string IdProgramu, string IdUzytkownika, string TypKonta, string inneParametry)
        {
            try
            {
                if (PelsaniaGlob.trybTestowy)
                {
                    string msg = "Tryb testowy włączony.";
                    msg = msg + "  (Wersja programu: 9.00.0)\n";

                    if (!string.IsNullOrEmpty(nazwaMetody))
                        msg = msg + "\n " + nazwaMetody + "(...).";
                    if (!string.IsNullOrEmpty(connectionParams))
                        msg = msg + "\n connectionParams: " + connectionParams;
                    if (!string.IsNullOrEmpty(IdGrupy))
                        msg = msg + "\n IdGrupy: " + IdGrupy;
                    if (!string.IsNullOrEmpty(IdSesji))
                        msg = msg + "\n IdSesji: " + IdSesji;
                    if (!string.IsNullOrEmpty(IdFirmy))
                        msg = msg + "\n IdFirmy: " + IdFirmy;
                    if (!string.IsNullOrEmpty(IdProgramu))
                        msg = msg + "\n IdProgramu: " + IdProgramu;
                    if (!string.IsNullOrEmpty(IdUzytkownika))
                        msg = msg + "\n IdUzytkownika: " + IdUzytkownika;
                    if (!string.IsNullOrEmpty(TypKonta))
                        msg = msg + "\n TypKonta: " + TypKonta;
                    if (!string.IsNullOrEmpty(inneParametry))
                        msg = msg + "\n" + inneParametry;

                    msg = msg + "\n\nCzy kontynuować w trybie testowym?";
                    // Answering no turns off the static trybTestowy, which skips every later
                    // dialog and test-mode alert in the process. The alert below then confirms the
                    // switch.
                    if (!Utils.Pytanie2(msg))
                        PelsaniaGlob.trybTestowy = false;

                    if (!PelsaniaGlob.trybTestowy)
                    {
                        Utils.Alert("Wyłączono tryb testowy.");
                    }
                }
            }
            catch (System.Exception e)
            {
                Utils.Alert("Błąd w SprawdzTrybTestowy(). " + e.Message);
            }
        }

        public static void sprawdzTrybTestowy(string nazwaMetody)
        {
            sprawdzTrybTestowy(nazwaMetody, "");
        }

        public static void sprawdzTrybTestowy(string nazwaMetody, string inneParametry)
        {
            sprawdzTrybTestowy(nazwaMetody, "", "", "", inneParametry);
        }

        public static void sprawdzTrybTestowy(string nazwaMetody, string connectionString, string IdGrupy)
        {
            sprawdzTrybTestowy(nazwaMetody, connectionString, IdGrupy, "");
        }

        public static void sprawdzTrybTestowy(string nazwaMetody, string connectionString, string IdGrupy, string IdSesji)
        {
            sprawdzTrybTestowy(nazwaMetody, connectionString, IdGrupy, IdSesji, "");
        }

        public static void sprawdzTrybTestowy(string nazwaMetody, string connectionString, string IdGrupy, string IdSesji, string inneParametry)
        {
            sprawdzTrybTestowy(nazwaMetody, connectionString, IdGrupy, IdSesji, "", "", "", "", inneParametry);
        }

        /// <summary>
        /// Requires both trybTestowy and poziomTestu &gt;= odPoziomu. A null string is shown as the
        /// word null, while an empty one appears as ''.
        /// </summary>
        public static void sprawdzWartosc(string str, int odPoziomu)
        {
            if (PelsaniaGlob.trybTestowy && PelsaniaGlob.poziomTestu >= odPoziomu)
            {
                string s = "null";
                if (str != null)
                {
                    s = str;
                }
                Utils.Alert("Tryb testowy.\nWartość:\n\n'" + s + "'");
            }
        }

        public static void sprawdzWartoscWyjscia(string str)
        {
            if (PelsaniaGlob.trybTestowy)
            {
                string s = "null";
                if (str != null)
                {
                    s = str;
                }
                Utils.Alert("Tryb testowy.\nWartość wyjścia:\n\n'" + s + "'");
            }
        }

        /// <summary>
        /// Unlike the checks above, both overloads show their alerts whether or not test mode is
        /// on.
        /// </summary>
        public static void pokazWynikWyjscia(string kod, string szczegoly)
        {
            Utils.Alert("Kod wyjścia: " + kod + "\nKomunikat: '" + Komunikaty.getStr(kod) + "'");
            Utils.Alert("Szczegóły: " + szczegoly);
        }

        public static void pokazWynikWyjscia(string kod)
        {
            Utils.Alert("Kod wyjścia: " + kod + "\nKomunikat: '" + Komunikaty.getStr(kod) + "'");
        }

    }
}

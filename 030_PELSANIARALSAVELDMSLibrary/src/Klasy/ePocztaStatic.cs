/*
 * Static entry points for UI setup and message lookup. RejestrujSkorkeRalsavel prepares the
 * DevExpress skins. PobierzKomunikat chooses the message source: codes from -9 upward read text
 * stored in the session log, and lower codes use the fixed Komunikaty table. Every error is
 * rethrown as a plain Exception whose message carries a prefix for each layer it passed.
 */
using System;

using System.Net.Security;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    [System.Serializable]
    public static class ePocztaStatic
    {
        /// <summary>
        /// Registers the bonus skins and the RALSAVEL skin assembly, then makes it the default
        /// look. Repeated calls only change settings that differ.
        /// </summary>
        public static void RejestrujSkorkeRalsavel()
        {
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultSettingsCompatibilityMode =
              DevExpress.XtraEditors.SettingsCompatibilityMode.Latest;

            // Registering the assembly should make "RALSAVEL-Skin" known. If the name is still
            // missing, the skin list is cleared and the assembly registered again.
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.RALSAVELSkin).Assembly);
            if (DevExpress.Skins.SkinManager.Default.Skins["RALSAVEL-Skin"] == null)
            {
                DevExpress.Skins.SkinManager.Default.Skins.Clear();
                DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.RALSAVELSkin).Assembly);
            }
            if (DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName != "RALSAVEL-Skin")
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "RALSAVEL-Skin";

            if (!DevExpress.Skins.SkinManager.AllowFormSkins)
                DevExpress.Skins.SkinManager.EnableFormSkins();
            if (!DevExpress.Skins.SkinManager.AllowMdiFormSkins)
                DevExpress.Skins.SkinManager.EnableMdiFormSkins();
        }


        /// <summary>
        /// An empty IdSesji is rejected before anything else. KodPoziomu must parse as an int
        /// accepted by Log.GetLevel. Failures nest their texts, for example "Błąd pobierania
        /// komunikatu z logu. Błąd parametru poziomu. ...".
        /// </summary>
        public static string PobierzKomunikatZLogu(string connectionString, string IdSesji, string KodPoziomu)
        {
            string tekst = "";

            try
            {
                if (string.IsNullOrEmpty(IdSesji))
                    throw new System.Exception("Brak IdSesji.");

                Log.Level level;
                try
                {
                    int lvl = int.Parse(KodPoziomu);
                    level = Log.GetLevel(lvl);
                }
                catch (System.Exception e)
                {
                    throw new System.Exception("Błąd parametru poziomu. " + e.Message);
                }

                tekst = Log.GetMessage(connectionString, IdSesji, level, false);
            }
            catch (System.Exception e)
            {
                throw new System.Exception("Błąd pobierania komunikatu z logu. " + e.Message);
            }

            return tekst;
        }

        /// <summary>
        /// Never returns null, since Komunikaty.getStr falls back to its undefined-message text.
        /// The catch only adds a prefix.
        /// </summary>
        public static string PobierzKomunikatBledu(string kodBledu)
        {
            string tekst = "";

            try
            { 
                tekst = Komunikaty.getStr(kodBledu);
            }
            catch (System.Exception e)
            {
                throw new System.Exception("Błąd w PobierzKomunikatBledu(). " + e.Message);
            }

            return tekst;
        }

/// <summary>
        /// Zwraca komunikat na podsytawie kodu błędu i poziomu.
        /// Jeżeli kodBledu jest ujemnym kodem błędu programu, to zwraca komunikat wyszukany na podstawie kodu z tabeli komunikatów programu.
        /// Poziomy:
        ///   0- Komunikat ogólny, przeznaczony dla użytkownika. 
        ///   1- Komunikat szczegółowy (jelśi brak to komunikat nadrzędny).
        /// </summary>
        /// <param name="connectionString">ConnectionString do wyszukania w logu</param>
        /// <param name="IdSesji">IdSesji do wyszukania w logu</param>
        /// <param name="KodWyjscia">Kod wyjścia z metody programu</param>
        /// <param name="KodPoziomu">Poziom komunikatu</param>
        /// <returns>Komunikat</returns>
        public static string PobierzKomunikat(string connectionString, string IdSesji, string KodWyjscia, string KodPoziomu)
        {
            string tekst = "";

            try
            {
                // The level must be exactly "0" or "1". Checking this first makes a bad level fail
                // even when KodWyjscia alone would pick the fixed table.
                if (KodPoziomu != "0" && KodPoziomu != "1")
                    throw new System.Exception("Nierozpoznany kod poziomu komunikatu.");

                int kod = 0;
                // An empty or null KodWyjscia counts as 0 and therefore leads to the log lookup.
                if (!string.IsNullOrEmpty(KodWyjscia))
                {
                    try
                    {
                        kod = int.Parse(KodWyjscia);
                    }
                    catch
                    {
                        throw new System.Exception("Błąd konwersji kodu wyjścia.");
                    }
                }

                // For example, "0", "-3" or any positive code read the log. "-22" at level 0 gives
                // "Wystąpił błąd.", and at level 1 gives "Niezgodność wersji bazy i programu.".
                if (kod >= -9)
                    tekst = PobierzKomunikatZLogu(connectionString, IdSesji, KodPoziomu);
                else
                {
                    if (KodPoziomu == "0")
                        tekst = "Wystąpił błąd.";
                    else
                        tekst = PobierzKomunikatBledu(KodWyjscia);
                }
            }
            catch (System.Exception e)
            {
                throw new System.Exception("Błąd pobierania komunikatu. " + e.Message);
            }

            return tekst;
        }
    }
}

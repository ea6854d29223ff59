/*
 * Entry point: sets up WinForms text rendering and DevExpress form skins, registers the bonus
 * skins, selects the "DevExpress Style" skin, then runs the main window, whose constructor asks
 * for the server.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using System;
using System.Windows.Forms;

namespace WaproUpdateKonfiguracja
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
            Application.Run(new Oknoglowne());
        }
    }
}

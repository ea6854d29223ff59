using System;
using System.IO;
using System.Windows.Forms;

namespace AlmeVik
{
    /// <summary>
    /// Context help: opens the help file beside the program at the topic of the given context.
    /// </summary>
    public static class Pomoc
    {
        public const string PlikPomocy = "WAPROUpdate.chm";

        public enum Kontekst
        {
            Instalator
        }

        public static void Show(IWin32Window owner, Kontekst kontekst)
        {
            string plik = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PlikPomocy);
            if (!File.Exists(plik))
            {
                Informacja.Pokaz("Nie odnaleziono pliku pomocy " + plik, Informacja.Typy.Informacja);
                return;
            }
            Help.ShowHelp(owner as Control, plik, HelpNavigator.Topic, kontekst.ToString() + ".htm");
        }
    }
}

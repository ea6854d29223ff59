using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AlmeVik
{
    /// <summary>
    /// Message box of WAPRO Update, titled with the application name set in Polaczenie.
    /// </summary>
    public static class Informacja
    {
        public enum Typy
        {
            Informacja,
            /// <summary>błąd</summary>
            e
        }

        public static void Pokaz(string tresc, Typy typ)
        {
            string tytul = string.IsNullOrEmpty(Polaczenie.nazwaAplikacji) ? "WAPRO Update" : Polaczenie.nazwaAplikacji;
            XtraMessageBox.Show(tresc, tytul, MessageBoxButtons.OK,
                typ == Typy.e ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}

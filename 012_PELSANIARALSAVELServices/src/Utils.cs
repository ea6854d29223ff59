/*
 * Shows DevExpress XtraMessageBox dialogs with a fixed caption for each kind. The information,
 * error and warning boxes offer only OK and return nothing. Pytanie asks a yes/no question and
 * returns the chosen button as a DialogResult.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Services
{
    public static class Utils
    {
        public static void InfoMessage(string tresc)
        {
            XtraMessageBox.Show(tresc, "RALSAVEL Menadżer usług - komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ErrorMessage(string tresc)
        {
            XtraMessageBox.Show(tresc, "RALSAVEL Menadżer usług - błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void WarningMessage(string tresc)
        {
            XtraMessageBox.Show(tresc, "RALSAVEL Menadżer usług - ostrzeżenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult Pytanie(string tresc)
        {
            return XtraMessageBox.Show(tresc, "RALSAVEL Menadżer usług - pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}

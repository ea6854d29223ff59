using Microsoft.Win32;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Per-user window settings (last server, sign-in mode) kept in the user's registry under
    /// Software\WAPRO\Czynnosci automatyczne\&lt;section&gt;.
    /// </summary>
    public static class UstawieniaOkien
    {
        const string klucz = @"Software\WAPRO\Czynnosci automatyczne\";

        public static object PobierzDane(string _sekcja, string _nazwa, object _domyslna)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(klucz + _sekcja))
                return key?.GetValue(_nazwa) ?? _domyslna;
        }

        public static void ZapiszUstawienia(string _sekcja, string _nazwa, string _wartosc)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(klucz + _sekcja))
                key.SetValue(_nazwa, _wartosc ?? "");
        }
    }
}

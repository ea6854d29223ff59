/*
 * Static entry points that each open one of the Genius windows modally and report the outcome as a
 * string. Every method takes all its arguments as strings. It parses them, builds a Polaczenie,
 * calls pobierzWersjeStruktur and Konfiguracja.pobierz in that order, and then shows its window.
 * The return value is an empty string on success and the exception message on any failure. The
 * static constructor registers an assembly resolver before any of these methods runs.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Data.SqlClient;
using System.IO;
using WAPROBusinesslink;

namespace GalroLor
{
    public static class MetodyApi
    {
        /// <summary>
        /// Runs once, before the first call to any member of this class, so the resolver is in
        /// place before the windows load their dependencies.
        /// </summary>
        static MetodyApi()
        {
            // The folder of this assembly, captured by the handler below as the place to look for
            // missing DLLs.
            string PathOfMine = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(
            (sender, args) =>
            {
                try
                {
                    // Requests for satellite resource assemblies get null at once, so the runtime
                    // falls back to its default resources.
                    if (args.Name.Contains(".resources"))
                    {
                        return null;
                    }
                    // An assembly that is already loaded, matched by full name without regard to
                    // case, is returned instead of being loaded a second time.
                    Assembly znaleziony = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(
                        a => a.FullName.Equals(args.Name, StringComparison.InvariantCultureIgnoreCase));

                    if (znaleziony != null)
                    {
                        return znaleziony;
                    }
                    return Assembly.LoadFrom(Path.Combine(PathOfMine, args.Name.Split(',').First() + ".dll"));
                }
                catch (Exception)
                {
                    // Any failure, such as a missing file, gives null, which tells the runtime
                    // this handler could not resolve the name.
                    return null;
                }
            });
        }

        /// <summary>
        /// Flag arguments are numeric strings: int.Parse and then Convert.ToBoolean make "0" false
        /// and any other integer true, such as "1" or "2". Text that is not a number throws
        /// FormatException, and its message is returned.
        /// </summary>
        public static string GeniusOpisyKonfiguruj(string _serwer, string _baza, string _login, string _haslo, string _id_firmy, string _prg_kod, string _tabela,
            string _id_rekordu, string _id_sesji, string _uzycie, string _dla_zaznaczonych, string _przypisanie, string _encrypt, string _trustCert)
        {
            try
            {
                WAPROBusinesslink.Polaczenie polacz = new WAPROBusinesslink.Polaczenie(_serwer, _baza, System.Convert.ToInt32(_id_firmy), _login, _haslo, System.Convert.ToBoolean(int.Parse(_encrypt)),
                    System.Convert.ToBoolean(int.Parse(_trustCert)), System.Convert.ToInt32(_prg_kod));
                polacz.pobierzWersjeStruktur();
                Konfiguracja ko = new Konfiguracja();
                ko.pobierz(System.Convert.ToInt32(_id_firmy), polacz, System.Convert.ToInt32(_prg_kod),false);
                GeniusOpisyDefinicje okno = new GeniusOpisyDefinicje(polacz, int.Parse(_id_firmy), int.Parse(_prg_kod), _tabela, int.Parse(_id_rekordu), int.Parse(_id_sesji),int.Parse(_uzycie),
                    System.Convert.ToBoolean(int.Parse(_dla_zaznaczonych)), System.Convert.ToBoolean(int.Parse(_przypisanie)));
                okno.ShowDialog();
                // The empty string is the success value. The caller cannot tell from it whether
                // anything was changed in the window.
                return "";
            }
            catch(Exception e)
            {
                // Parse, connection and window errors all end here, so no exception reaches the
                // caller.
                return e.Message;
            }
        }

        /// <summary>
        /// Takes the same connection arguments as the other methods, but opens the read-and-edit
        /// window for the generated descriptions of one record.
        /// </summary>
        public static string GeniusPokazOpisy(string _serwer, string _baza, string _login, string _haslo, string _id_firmy, string _prg_kod, string _tabela,
            string _id_rekordu, string _encrypt, string _trustCert)
        {
            try
            {
                WAPROBusinesslink.Polaczenie polacz = new WAPROBusinesslink.Polaczenie(_serwer, _baza, System.Convert.ToInt32(_id_firmy), _login, _haslo, System.Convert.ToBoolean(int.Parse(_encrypt)),
                    System.Convert.ToBoolean(int.Parse(_trustCert)), System.Convert.ToInt32(_prg_kod));
                polacz.pobierzWersjeStruktur();
                Konfiguracja ko = new Konfiguracja();
                ko.pobierz(System.Convert.ToInt32(_id_firmy), polacz, System.Convert.ToInt32(_prg_kod), false);
                GeniusWygenerowaneOpisy okno = new GeniusWygenerowaneOpisy(polacz, int.Parse(_id_firmy), int.Parse(_prg_kod), int.Parse(_id_rekordu), _tabela);
                okno.ShowDialog();
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Takes the same parsing and setup steps as GeniusOpisyKonfiguruj, but has no assignment
        /// flag and opens the GeniusOpisyAtrybutyDodatkowe window.
        /// </summary>
        public static string GeniusOpisyAtrybutyDodatkowe(string _serwer, string _baza, string _login, string _haslo, string _id_firmy, string _prg_kod, string _tabela,
            string _id_rekordu, string _id_sesji, string _uzycie, string _dla_zaznaczonych, string _encrypt, string _trustCert)
        {
            try
            {
                WAPROBusinesslink.Polaczenie polacz = new WAPROBusinesslink.Polaczenie(_serwer, _baza, System.Convert.ToInt32(_id_firmy), _login, _haslo, System.Convert.ToBoolean(int.Parse(_encrypt)),
                    System.Convert.ToBoolean(int.Parse(_trustCert)), System.Convert.ToInt32(_prg_kod));
                polacz.pobierzWersjeStruktur();
                Konfiguracja ko = new Konfiguracja();
                ko.pobierz(System.Convert.ToInt32(_id_firmy), polacz, System.Convert.ToInt32(_prg_kod), false);
                GeniusOpisyAtrybutyDodatkowe okno = new GeniusOpisyAtrybutyDodatkowe(polacz, int.Parse(_id_firmy), int.Parse(_prg_kod), int.Parse(_id_rekordu), _tabela, int.Parse(_id_sesji), int.Parse(_uzycie),
                    System.Convert.ToBoolean(int.Parse(_dla_zaznaczonych)));
                okno.ShowDialog();
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}

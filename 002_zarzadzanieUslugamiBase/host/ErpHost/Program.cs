using System;
using System.Linq;
using System.Reflection;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Stand-in for the ERP program that calls the exported entries of Uslugi: it does the host's part and no more,
    /// passing its arguments as the strings the entry takes and printing what the entry returns.
    /// Usage: ErpHost.exe WUS_NAME ARG1 ARG2 ... (for example WUS_ZaplanujEmail2 with its 19 arguments).
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            MethodInfo wejscie = args.Length == 0 ? null : typeof(Uslugi).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == args[0] && m.GetParameters().Length == args.Length - 1);
            if (wejscie == null)
            {
                Console.Error.WriteLine("ErpHost WUS_NAZWA ARG...; wejścia: " + string.Join(", ", typeof(Uslugi).GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name.StartsWith("WUS_")).Select(m => m.Name + "(" + m.GetParameters().Length + ")")));
                return 2;
            }
            object wynik = wejscie.Invoke(null, args.Skip(1).Cast<object>().ToArray());
            if (wynik != null) Console.WriteLine(wynik);
            return 0;
        }
    }
}

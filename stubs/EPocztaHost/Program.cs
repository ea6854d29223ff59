// Stand-in for the ERP host of e-Poczta (not the product's code). The host's part of each exported
// entry: for the send entries it first writes the session's parameters (ZD_sp_Dodaj_Parametr, as the
// ERP and 002 do), then it calls the entry with its text arguments and prints the text it returns.
// Usage: mono EPocztaHost.exe <entry> [argument ...] [kod=wartosc ...]
//   the arguments are the entry's own, in its order; kod=wartosc pairs (after them) are the session's
//   mail parameters (do, temat, tresc, zalacznik, zalacznikId, priorytet, rodzajICS, ics_*).
// Examples (connection parameters "server,database,user,password"; the stand-in answers on 1433):
//   WyslijWTleGrupa  127.0.0.1,FIRMA,sa,StandIn.2026 <IdGrupy> <IdSesji> 1 7 1 F do=k@example.com temat=Test tresc=Treść
//   WyslijWTle       127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> 1 7 1 F do=k@example.com temat=Test tresc=Treść
//   WyslijWTleEmail  127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> 1 7 1 F do=k@example.com temat=Test tresc=Treść
//   PokazOknoDoWysylki 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> 1 7 1 F do=k@example.com temat=Test
//   PobierzKomunikat 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> <KodWyjscia> 1
//   PobierzKomunikatZLogu 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> 0
//   PobierzObiektIdZLogu 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji>
//   PokazKomunikat 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> <KodWyjscia>
//   PokazKomunikatZLogu 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji>
//   PokazOknoZLogu 127.0.0.1,FIRMA,sa,StandIn.2026 <IdGrupy>
//   PokazOknoSzablonow 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> 1 7 1 F <Tryb>   (0 pick: prints the chosen id; 1 manage)
//   PokazOknoPrzypisaniaSzablonow 127.0.0.1,FIRMA,sa,StandIn.2026 <IdSesji> 1 7 1 F
//   PobierzKomunikatBledu -23     OpisBleduWysylkiWTle -3     KomunikatWysylkiWTle     OdbierzWTle ...
using System;
using System.Linq;
using System.Reflection;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;

namespace EPocztaHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            MethodInfo entry = args.Length == 0 ? null : typeof(ePocztaExported).GetMethod(args[0]);
            if (entry == null)
            {
                Console.Error.WriteLine("entries: " + string.Join(", ", typeof(ePocztaExported).GetMethods(BindingFlags.Public | BindingFlags.Static).Select(m => m.Name)));
                return 2;
            }
            string[] values = args.Skip(1).Take(entry.GetParameters().Length).ToArray();
            if (values.Length != entry.GetParameters().Length)
            {
                Console.Error.WriteLine(entry.Name + "(" + string.Join(", ", entry.GetParameters().Select(p => p.Name)) + ")");
                return 2;
            }
            string idSesji = entry.GetParameters().Select((p, i) => p.Name == "IdSesji" ? values[i] : null).FirstOrDefault(v => v != null);
            foreach (string pair in args.Skip(1 + values.Length))
            {
                int eq = pair.IndexOf('=');
                ProceduryWbudowane.DodajParametr(Utils.getConnectionString(values[0]), idSesji, pair.Substring(0, eq), pair.Substring(eq + 1));
            }
            Console.WriteLine(entry.Invoke(null, values));
            return 0;
        }
    }
}

using System;
using System.Threading;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Start of the scheduler service: creates JobObslugaZadan for the server given and sets it going until Ctrl+C.
    /// Usage: zarzadzanieUslugamiUsluga.exe SERVER [WIN]; the SQL login comes from the native sign-in module.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1) { Console.Error.WriteLine("zarzadzanieUslugamiUsluga SERWER [WIN]"); return 2; }
            JobObslugaZadan usluga = new JobObslugaZadan(args[0], args.Length > 1 && args[1].ToUpper() == "WIN");
            usluga.start();
            Console.WriteLine("Usługa uruchomiona na serwerze " + args[0]);
            ManualResetEvent koniec = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; koniec.Set(); };
            koniec.WaitOne();
            usluga.Stop();
            return 0;
        }
    }
}

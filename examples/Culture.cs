// 032 (J22): cultures taken from settings (here the command line) for this thread, and cloned to a worker thread.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using PELSANIA.RALSAVEL.RD.Utilities;

namespace Examples
{
    static class Culture
    {
        public static int Run(string[] args)
        {
            // Fewer than two arguments prints the usage and returns 2.
            if (args.Length < 2) { Console.Error.WriteLine("culture <culture> <ui-culture>"); return 2; }
            var settings = new NameValueCollection { { "Culture", args[0] }, { "UICulture", args[1] } };
            try
            {
                CultureHelper.SetCultures(Thread.CurrentThread, settings, "Culture", "UICulture");
            }
            catch (CultureNotFoundException e)
            {
                // An unknown culture name ends the example with exit code 1.
                Console.WriteLine($"Ustawienia: {e.Message}");
                return 1;
            }
            // N2 and D are formatted with the worker thread's cultures.
            var worker = new Thread(() => Console.WriteLine(
                $"Wątek roboczy: {Thread.CurrentThread.CurrentCulture.Name}/{Thread.CurrentThread.CurrentUICulture.Name}: {1234567.891:N2}, {new DateTime(2026, 12, 14):D}"));
            // Called before Start, because the worker prints as soon as it runs.
            CultureHelper.CloneCurrentThreadCultures(worker);
            worker.Start();
            worker.Join();
            return 0;
        }
    }
}

// 026 (J19): one NIP searched in the White-list VAT as on a given day, as a program checking its contractor does.
using System;
using System.Globalization;
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Exceptions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI;

namespace Examples
{
    static class WhiteListVat
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("wpvat <NIP> <yyyy-MM-dd>"); return 2; }
            // A date not in yyyy-MM-dd format throws FormatException, which is not caught here.
            var naDzien = DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            // The caller is disposed when the using block ends, on the success path and on the
            // error path.
            using (var caller = new APICaller(RodzajSystemu.Produkcyjny))
            {
                Console.WriteLine($"Serwis: {caller.SystemZdalny}");
                try
                {
                    // .Result blocks until the call completes and wraps any failure in an
                    // AggregateException.
                    var odpowiedz = caller.DanePodatnika(new NIP(args[0]), naDzien).Result;
                    // odpowiedz carries the request identifier, and its Result holds the taxpayer
                    // data.
                    var p = odpowiedz.Result;
                    Console.WriteLine($"Zapytanie: {odpowiedz.RequestID}");
                    Console.WriteLine($"Nazwa: {p.Nazwa}");
                    // The corrected note is appended only when the service flags the status as
                    // corrected.
                    Console.WriteLine($"Status VAT na {naDzien:yyyy-MM-dd}: {p.StatusVAT}{(p.StatusVATCorrected ? " (skorygowany wg dat wykreślenia i przywrócenia)" : "")}");
                    foreach (var r in p.RachunkiBankowe) Console.WriteLine($"Rachunek: {r.IBAN.BasePlain} {r.Status}");
                    return 0;
                }
                catch (AggregateException e) when (e.InnerException is RestException rest)
                {
                    Console.WriteLine($"Błąd API {rest.Code}: {rest.Message}");
                    return 1;
                }
            }
        }
    }
}

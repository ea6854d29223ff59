// 018 (J20): a program asks the update service over the pipe to verify it before it starts, as PipeClient does;
// stubs/UpdateServer answers on the service's pipe.
using System;
using AlmeVik;
using WaproUpdateMain;

namespace Examples
{
    static class Pipe
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4) { Console.Error.WriteLine("pipe <program> <code> <files> <sql-min>"); return 2; }
            try
            {
                PipeClient.PipeClientstart(true, 0, true, PipeWymiana.Akcje.weryfikacja_programu, int.Parse(args[1]), args[0], "", int.Parse(args[2]), args[3]);
                Console.WriteLine($"Weryfikacja programu {args[0]}: {(PipeClient.blad_weryfikacji_prg ? "błąd, program nie może działać" : "poprawna")}");
                return PipeClient.blad_weryfikacji_prg ? 1 : 0;
            }
            catch (Exception e)
            {
                Console.WriteLine($"Usługa: {e.Message}");
                return 1;
            }
        }
    }
}

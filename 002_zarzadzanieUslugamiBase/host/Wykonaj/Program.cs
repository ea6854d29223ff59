using System;
using PELSANIA.RALSAVEL.RD.Base;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// The helper process of a DLL step (ObslugaBibliotekiStart): "SERVER" "0|1" "action id" "message id".
    /// Exit codes as ObslugaBibliotekiStart reads them: 2 no arguments, 3 too few, 4-7 an empty one, 1 an error
    /// (its text is in the message row when the call got that far).
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0) return 2;
            if (args.Length < 4) return 3;
            for (int i = 0; i < 4; i++)
                if (string.IsNullOrEmpty(args[i])) return 4 + i;
            try
            {
                ObslugaBiblioteki.WykonajMetode(args[0], args[1] == "1", Convert.ToInt32(args[2]), Convert.ToInt32(args[3]));
                return 0;
            }
            catch (Exception ex)
            {
                HandleException.SaveToEventLog(ex);
                return 1;
            }
        }
    }
}

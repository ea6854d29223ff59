// 011/012 (J17): the update product's services manager as its program opens it: the services of the product listed
// through the SupportUpdate strategy, then EditServiceForm to create the update service for a server and database.
using System;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.Services;

namespace Examples
{
    static class Services
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("services <server> <database>"); return 2; }
            var obsluga = new SupportUpdate(ProductCodeId.Update, true, args[0], args[1]);
            Console.WriteLine($"{obsluga.ProductName}: {obsluga.OpisUslugi}");
            try
            {
                foreach (var usluga in obsluga.ListaUslug()) Console.WriteLine($"  {usluga.Name} {usluga.StatusText}");
            }
            catch (Exception e)
            {
                Console.WriteLine($"Lista usług: {e.Message}");
            }
            using (var form = new EditServiceForm(obsluga))
                Console.WriteLine($"EditServiceForm: {form.ShowDialog()}");
            return 0;
        }
    }
}

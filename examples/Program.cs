// Examples of use for the libraries that the ERP or other programs call: the first argument picks one.
using System;
using System.Linq;

namespace Examples
{
    public static class Program
    {
        /// <summary>
        /// Each entry pairs the name matched against the first argument with the usage text,
        /// description and entry point.
        /// </summary>
        static readonly (string Name, string Arguments, string What, Func<string[], int> Run)[] examples =
        {
            ("wpvat", "<NIP> <yyyy-MM-dd>", "026 White-list VAT search (WPVAT_API_URL: stubs/WhiteList)", WhiteListVat.Run),
            ("xml", "<invoice.xml> <out.html>", "J18 invoice XML: format, validation, HTML, values read", InvoiceXml.Run),
            ("grids", "<rows,...> <rows,...>", "001 GridSelectionHub over two grids of a window", Grids.Run),
            ("services", "<server> <database>", "011/012 EditServiceForm with the SupportUpdate strategy", Services.Run),
            ("pipe", "<program> <code> <files> <sql-min>", "018 PipeClient asks the update service to verify a program", Pipe.Run),
            ("culture", "<culture> <ui-culture>", "032 CultureHelper: set on this thread, cloned to a worker", Culture.Run),
            ("stream", "<source> <target>", "034 StreamWithEvents: copy a file, reporting position and length", Streams.Run),
        };

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the examples that show forms.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // When there is no argument or no name matches, FirstOrDefault returns the default
            // tuple, whose Run is null.
            var example = examples.FirstOrDefault(e => args.Length > 0 && e.Name == args[0]);
            if (example.Run == null)
            {
                Console.WriteLine("Examples.exe <example> <arguments>");
                // Pads the name to 9 characters and the arguments to 36, so the descriptions line
                // up.
                foreach (var e in examples) Console.WriteLine($"  {e.Name,-9}{e.Arguments,-36}{e.What}");
                return 2;
            }
            // The example receives the arguments without its own name.
            return example.Run(args.Skip(1).ToArray());
        }
    }
}

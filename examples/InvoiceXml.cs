// J18 (019 020 021 005 014 022 007 023 033): an invoice file taken the way 016's attachment preview takes it:
// formatted, its parser made by the factory from the root and header, validated, transformed and, when valid, read into objects.
using System;
using System.IO;
using System.Text;
using System.Xml;
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.Xml;
using PELSANIA.Xml.Core;
using PELSANIA.Xml.Interfaces;
using FA1 = PELSANIA.Schema.MF.KSeF.FA.FA_1_v1_0E;
using FA2 = PELSANIA.Schema.MF.KSeF.FA.FA_2_v1_0E;
using UFD = PELSANIA.Schema.UFD.UFD_2_0;

namespace Examples
{
    static class InvoiceXml
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("xml <invoice.xml> <out.html>"); return 2; }
            var doc = new XmlDocument();
            // A file that is not well-formed XML ends the run with code 1 before any parsing.
            try { doc.Load(args[0]); }
            catch (XmlException e)
            {
                Console.WriteLine($"XML: {e.Message}");
                return 1;
            }
            // The formatted text feeds the parser and is also split into lines for the error
            // report, so error line numbers point into this text.
            string formatted = FormatXml.Format(doc);
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(formatted));
            IDocumentParser parser;
            // The same stream is passed to the factory call and then to the parser it returns.
            try { parser = CommonParserFactory.Create(stream).Create(stream); }
            catch (Exception e) when (e is ArgumentException || e is NotSupportedException)
            {
                Console.WriteLine($"Format: {e.Message}");
                return 1;
            }
            // Prints the first generic type argument of the parser's type.
            Console.WriteLine($"Format: {parser.GetType().GetGenericArguments()[0].FullName}");

            bool valid = parser.Validate();
            var collector = (XmlValidationCollector)parser.ValidationCollector;
            Console.WriteLine($"Zgodny ze schematem: {(valid ? "tak" : "nie")}, błędów: {collector.ErrorsCount}, ostrzeżeń: {collector.WarningsCount}");
            string[] lines = formatted.Split('\n');
            foreach (var item in collector.Errors)
                Console.WriteLine($"  linia {item.LineNumber} ({lines[item.LineNumber - 1].Trim()}): {item.UPO}");

            // The HTML is written even for an invalid document; only after that does an invalid
            // one return 1.
            using (var html = parser.Transform())
                File.WriteAllBytes(args[1], html.ToArray());
            Console.WriteLine($"HTML: {args[1]}");
            if (!valid)
                return 1;

            // A deserialized type not listed here prints nothing, and the run still returns 0.
            switch (parser.GetDeserializedObject())
            {
                case FA2.Faktura fa: Console.WriteLine($"Sprzedawca NIP {fa.Podmiot1.DaneIdentyfikacyjne.NIP}, faktura {fa.Fa.P_2}, brutto {fa.Fa.P_15} {fa.Fa.KodWaluty}"); break;
                case FA1.Faktura fa: Console.WriteLine($"Sprzedawca NIP {fa.Podmiot1.DaneIdentyfikacyjne.NIP}, faktura {fa.Fa.P_2}, brutto {fa.Fa.P_15} {fa.Fa.KodWaluty}"); break;
                case UFD.Document d: Console.WriteLine($"Sprzedawca NIP {d.Parties.Seller.TaxID}, dokument {d.Header.Number}, brutto {d.Summary.TotalGrossAmount}"); break;
            }
            return 0;
        }
    }
}

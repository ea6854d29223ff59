/*
 * Reads the stream's header and rejects any root other than Faktura. It then returns the parser
 * factory for the form code, and unknown codes throw ArgumentException.
 */
using System;
using PELSANIA.Xml.Interfaces;

namespace PELSANIA.Xml.MF.KSeF
{
    public static class KSeFParserFactory
    {
        public static ICommonParserFactory Create(System.IO.Stream xmlStream)
        {
            var header = new HeaderXmlParser(xmlStream);
            if (header.RootName != "Faktura") throw new ArgumentException($"Plik nie jest w formacie KSeF. Oczekiwano elementu głównego o nazwie 'Faktura' a otrzymano '{header.RootName}'");

            // Codes compare case-sensitively. An empty code from a header without KodFormularza
            // falls to the default branch and throws.
            switch (header.FormCode)
            {
                case "FA":
                    return new DocumentParserFactoryFa(header);
                case "FA_RR":
                    return new DocumentParserFactoryFaRR(header);
                default:
                    throw new ArgumentException($"Nieobsługiwany kod formularza '{header.FormCode}'");
            }
        }
    }
}

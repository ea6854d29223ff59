/*
 * Chooses a parser factory for an XML stream from the name of its root element, which a header
 * parser reads, and rejects every other root.
 */
using PELSANIA.Xml.Interfaces;
using System;
using System.IO;

namespace PELSANIA.Xml.Core
{
    public static class CommonParserFactory
    {
        public static ICommonParserFactory Create(Stream xmlStream)
        {
            var commonHeaderXmlParser = new CommonHeaderXmlParser(xmlStream);


            switch (commonHeaderXmlParser.RootName)
            {
                // The stream already given to the header parser is handed on unchanged, while the
                // UFD branch below gets no stream at all.
                case "Faktura" : return MF.KSeF.KSeFParserFactory.Create(xmlStream);
                case "Document": return new UFD.UFDParserFactory();

                // String cases match exactly and case-sensitively, so a root named "faktura" also
                // ends here.
                default: throw new ArgumentException(
                    $"Nieobsługiwany format pliku.\n" +
                    $"Obsługiwane elementy główne pliku to\n'Faktura' - format KSeF\n'Document' - format UFD\n" +
                    $"Otrzymano '{commonHeaderXmlParser.RootName}'");
            }
        }
    }
}

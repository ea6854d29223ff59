/*
 * Chooses a typed document parser for FA-coded documents from the header's form variant. Each
 * supported variant pairs its own Faktura schema class with the shared resource XML resolver.
 */
using System;
using System.IO;
using PELSANIA.Xml.Interfaces;

namespace PELSANIA.Xml.MF.KSeF
{
    public class DocumentParserFactoryFa : DocumentParserFactoryKSeFBase
    {
        public DocumentParserFactoryFa(HeaderXmlParser headerXmlParser) : base(headerXmlParser)
        {
        }

        public override IDocumentParser Create(Stream xmlStream)
        {
            switch(HeaderXmlParser.FormVariant)
            {
                case 1:
                    return new DocumentParser<global::PELSANIA.Schema.MF.KSeF.FA.FA_1_v1_0E.Faktura, global::PELSANIA.Schema.MF.ResourceXmlResolver>(xmlStream);
                case 2:
                    return new DocumentParser<global::PELSANIA.Schema.MF.KSeF.FA.FA_2_v1_0E.Faktura, global::PELSANIA.Schema.MF.ResourceXmlResolver>(xmlStream);
                // Any other variant fails with the form code and variant in the message. This
                // includes the 0 the header reports when the variant element is absent.
                default:
                    throw new ArgumentException($"Nieobsługiwany wariant formularza '{HeaderXmlParser.FormCode} ({HeaderXmlParser.FormVariant})'");
            }
        }
    }
}

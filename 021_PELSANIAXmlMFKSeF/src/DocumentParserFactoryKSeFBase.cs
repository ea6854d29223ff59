/*
 * Common base for form-specific parser factories. It keeps the header that has already been read,
 * so subclasses can pick a parser by code and variant in Create.
 */
using PELSANIA.Xml.Interfaces;
using System.IO;

namespace PELSANIA.Xml.MF.KSeF
{
    public abstract class DocumentParserFactoryKSeFBase : ICommonParserFactory
    {
        public HeaderXmlParser HeaderXmlParser { get; private set; }

        public DocumentParserFactoryKSeFBase(HeaderXmlParser headerXmlParser)
        {
            HeaderXmlParser = headerXmlParser;
        }

        public abstract IDocumentParser Create(Stream xmlStream);
    }
}

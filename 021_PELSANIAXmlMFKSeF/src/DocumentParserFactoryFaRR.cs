/*
 * Parser factory that KSeFParserFactory returns for the FA_RR form code, but its Create always
 * throws NotSupportedException.
 */
using System;
using System.IO;
using PELSANIA.Xml.Interfaces;

namespace PELSANIA.Xml.MF.KSeF
{
    internal class DocumentParserFactoryFaRR : DocumentParserFactoryKSeFBase
    {
        public DocumentParserFactoryFaRR(HeaderXmlParser headerXmlParser) : base(headerXmlParser)
        {
        }

        public override IDocumentParser Create(Stream xmlStream)
        {
            throw new NotSupportedException();
        }
    }
}

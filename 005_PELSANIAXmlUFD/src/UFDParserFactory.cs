/*
 * Picks a parser for an XML stream by reading its header first. The root element must be named
 * Document, and the DocumentVersion value then chooses the outcome. Only "2.0" returns a parser,
 * which gets the same header object and stream instance.
 */
using System;
using System.IO;
using PELSANIA.Schema.UFD.UFD_2_0;
using PELSANIA.Xml.Interfaces;

namespace PELSANIA.Xml.UFD
{
	public class UFDParserFactory : ICommonParserFactory
	{
		public IDocumentParser Create(Stream xmlStream)
		{
			var header = new HeaderXmlParser(xmlStream);
			if (header.RootName != "Document")
				throw new ArgumentException(string.Format("Plik nie jest w formacie UFD. Oczekiwano elementu głównego o nazwie 'Document' a otrzymano '{0}'", header.RootName));
			switch (header.DocumentVersion)
			{
				case "1.0":
					throw new NotSupportedException("Brak schematu UFD w wariancie 1.0");
				case "2.0":
					return new PELSANIA.Xml.UFD.DocumentParser<Document, global::PELSANIA.Schema.UFD.ResourceXmlResolver>(header, xmlStream);
				// Also reached when the document has no DocumentVersion element, since the header
				// then reports an empty string.
				default:
					throw new ArgumentException(string.Format("Nieobsługiwana wersja dokumentu '{0}'", header.DocumentVersion));
			}
		}
	}
}

/*
 * Creates a document parser for a given XML content stream.
 */
using System.IO;

namespace PELSANIA.Xml.Interfaces {
	public interface ICommonParserFactory {
		IDocumentParser Create(Stream xmlStream);
	}
}

/*
 * Binds SerializerBase to a content type and to a resolver type that is newly created for each
 * schema or stylesheet lookup, using its parameterless constructor.
 */
using System.IO;
using System.Xml;
using PELSANIA.Xml.Serialization;

namespace PELSANIA.Xml {
	public class DocumentParser<T, TXmlResolver> : SerializerBase<T>, Interfaces.IDocumentParser
		where T : class
		where TXmlResolver : XmlResolver, new() {
		protected override XmlResolver XsdResolver => new TXmlResolver();

		protected override XmlResolver XslResolver => new TXmlResolver();

		public DocumentParser(Stream contentStream) : base(contentStream) {
		}
	}

}

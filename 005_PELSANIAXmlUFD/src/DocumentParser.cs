/*
 * Parses a UFD XML stream, using a header parsed beforehand to choose the XmlParserContext handed
 * to the base parser. When the header already declares a namespace containing the UFD 2.0 URI, the
 * base context is kept. Otherwise a context is built here that binds the default namespace and the
 * st, cc and cur prefixes to UFD URIs.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;

namespace PELSANIA.Xml.UFD
{
	/// <summary>
	/// Wczytuje i przetwarza dokument XML UFD
	/// </summary>
	public class DocumentParser<T, TXmlResolver> : Xml.DocumentParser<T, TXmlResolver>
		where T : class
		where TXmlResolver : XmlResolver, new()
	{
		/// <summary>
		/// Nagłówek dokumentu
		/// </summary>
		private HeaderXmlParser HeaderXmlParser { get; set; }

		/// <summary>
		/// Inicjalizuje wystąpienie tej klasy
		/// </summary>
		/// <param name="headerXmlParser">Nagłówek dokumentu</param>
		/// <param name="contentStream">Strumień xml</param>		
		public DocumentParser(HeaderXmlParser headerXmlParser, Stream contentStream)
			: base(contentStream)
		{
			HeaderXmlParser = headerXmlParser;			
		}

		protected override XmlParserContext CreateXmlParserContext()
		{
			// Contains rather than equality, so a declared sub-namespace such as the st or cc URI
			// also counts as a match.
			if (HeaderXmlParser.Namespaces.Any(x => x.Value.Contains("http://vendor.example/ufd_2_0")))
				return base.CreateXmlParserContext();
			else
				return CreateUFDXmlParserContext();
		}

		private XmlParserContext CreateUFDXmlParserContext()
		{
			XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new SimpleNameTable());
			namespaceManager.AddNamespace("", "http://vendor.example/ufd_2_0");
			// Skipped when some prefix already maps to XMLSchema, so that URI is not bound to a
			// second prefix.
			if (!HeaderXmlParser.Namespaces.Any(x => x.Value == "http://www.w3.org/2001/XMLSchema"))
				namespaceManager.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
			namespaceManager.AddNamespace("st", "http://vendor.example/ufd_2_0/st");
			namespaceManager.AddNamespace("cc", "http://vendor.example/ufd_2_0/cc");
			namespaceManager.AddNamespace("cur", "http://vendor.example/ufd_2_0/cur");
			// No base URI and no xml:lang are given; only the namespace bindings matter.
			XmlParserContext context = new XmlParserContext(null, namespaceManager, null, XmlSpace.Default);
			return context;
		}
	}
}

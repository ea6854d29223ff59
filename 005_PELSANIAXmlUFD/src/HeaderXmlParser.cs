using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace PELSANIA.Xml.UFD
{
	/// <summary>
	/// Parser nagłówka dokumentu UFD
	/// </summary>
	public sealed class HeaderXmlParser : CommonHeaderXmlParser
	{
		/// <summary>
		/// Inicjalizuje nowe wystąpienie tej klasy.
		/// </summary>
		/// <param name="contentStream">Strumień xml</param>       
		public HeaderXmlParser(Stream contentStream)
			: base(contentStream)
		{
			// The version is read before GetNamespaces moves the shared navigator off the document
			// root.
			documentVersion = GetDocumentVersionCode();
			namespaces = GetNamespaces();
		}

		/// <summary>
		/// Pobiera wersję dokumentu
		/// </summary>
		public string DocumentVersion
		{ get { return documentVersion; } }

		/// <summary>
		/// Wersja dokumentu
		/// </summary>
		private string documentVersion;

		/// <summary>
		/// Pobiera wersję dokumentu z dokumentu XML
		/// </summary>
		/// <returns>Wersja dokumentu. Pusty łańcuch jeżeli nie udało się pobrać wersji</returns>
		private string GetDocumentVersionCode()
		{
			// local-name() makes the match independent of any namespace or prefix, so a file with
			// no namespace declarations still yields its version.
			XPathNavigator node = DocumentPathNavigator.SelectSingleNode("//*[local-name()='Document']/*[local-name()='DocumentVersion']");
			// Value is the concatenated text of the element.
			return node != null ? node.Value : string.Empty;
		}

		/// <summary>
		/// Pobiera przestrzenie nazw z dokumentu
		/// </summary>
		public IDictionary<string, string> Namespaces { get { return namespaces; } }

		/// <summary>
		/// Przestrzenie nazw dokumentu
		/// </summary>
		private IDictionary<string, string> namespaces;

		/// <summary>
		/// Pobiera przestrzenie nazw z dokumentu
		/// </summary>
		/// <returns>Słownik (key=prefiks, value=zawartość przestrzeni nazw) przestrzeni nazw</returns>
		private IDictionary<string, string> GetNamespaces()
		{
			//DocumentPathNavigator ustawiony jest na korzeń dokumentu węzeł: #Root
			//należy przejsc do węzła documentu
			DocumentPathNavigator.MoveToFollowing(XPathNodeType.Element);
			// Keys are prefixes, with an empty key for a default namespace; All also includes the
			// xml prefix, so the dictionary is not empty even when the file declares nothing.
			return DocumentPathNavigator.GetNamespacesInScope(XmlNamespaceScope.All);
		}
	}
}

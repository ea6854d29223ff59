/*
 * Loads an XML stream into a read-only XPath navigator and records the local name of its document
 * element, which callers read through RootName.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace PELSANIA.Xml
{
    public class CommonHeaderXmlParser
    {
        public XPathNavigator DocumentPathNavigator { get; private set; }

		private string rootName;
		public string RootName { get => (rootName); }

		public CommonHeaderXmlParser(Stream contentStream)
        {
            var reader = XmlReader.Create(contentStream);

            DocumentPathNavigator = new XPathDocument(reader).CreateNavigator();
            // Rewinds the caller's stream after the XPath document has consumed it, so it can be
            // read again from the start.
            contentStream.Position = 0;
	        rootName = GetRoot();
        }
        
		private string GetRoot()
        {
            return DocumentPathNavigator.SelectSingleNode("/*").LocalName;
        }
    }

}

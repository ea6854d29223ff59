using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Resources;

namespace PELSANIA.Schema.UFD
{
    /// <summary>
    /// Resolves schema URIs to resources embedded in this assembly, so schema includes never touch
    /// the file system or network.
    /// </summary>
    public class ResourceXmlResolver : XmlResolver
    {
        /// <summary>
        /// The resource name is the namespace followed by the URI segments joined with '.'. For
        /// example, segments "/", "xml/", "2/", "ufd2.xsd" give Namespace + "._2.UFD2.XSD".
        /// All-digit segments get '_', segments containing "ufd" are upper-cased, and "xml"
        /// segments are skipped.
        /// </summary>
        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            StringBuilder uriSegmentsStringBuilder = new StringBuilder();

            foreach (string uriSegment in absoluteUri.Segments)
            {
                string uriSegmentWithoutPathSeparator = uriSegment.Replace("/", string.Empty);

                // Upper-cases the whole segment, including any extension. The embedded resource
                // names must match that casing exactly.
                if (uriSegmentWithoutPathSeparator.Contains("ufd")) 
                    uriSegmentWithoutPathSeparator = uriSegmentWithoutPathSeparator.ToUpper();

                // W przypadku, gdy katalogi i nazwy plików składowych zawierają tylko cyfry, należy je zaczynać od "_"
                // gdyż kompilator nie pozwala na nazwy zasobów, które zaczynają się od cyfry
                // wskazywane segmenty nie mogą rozpoczynać się od cyfry, poprzedzone jest to znakiem "_"
                // a rozdzielane są przez '.'
                if (uriSegmentWithoutPathSeparator == "xml" || uriSegment == "/") { continue; }

                // The parsed value is unused; only the success of the parse matters. For example,
                // "2" becomes "._2", while "2a" stays ".2a".
                if(int.TryParse(uriSegmentWithoutPathSeparator, out int segment))
                    uriSegmentsStringBuilder.Append("._" + uriSegmentWithoutPathSeparator);
                else
                    uriSegmentsStringBuilder.Append("." + uriSegmentWithoutPathSeparator);
            }

            // Szukany zasób jest wbudowany w bibliotekę, stąd do wskazania zasobu należy użyć 
            // metody Assembly.GetManifestResourceStream
            Type typ = this.GetType();
            // This relies on the resolver class's namespace matching the root namespace of the
            // embedded resources. Moving the class to another namespace breaks every lookup.
            string secureUri = string.Format("{0}{1}", typ.Namespace, uriSegmentsStringBuilder.ToString());
            Stream resourceAsStream = typ.Assembly.GetManifestResourceStream(secureUri);

            // GetManifestResourceStream returns null rather than throwing when no resource
            // matches. The error message reports both the derived name and the original URI.
            if (resourceAsStream == null) 
                throw new MissingManifestResourceException(
                    string.Format("W bibliotece '{0}' nie udało się odnaleźć wbudowanego zasobu o nazwie '{1}'\n" + 
                    "Oryginalna nazwa szukanego zasobu to '{2}'", typ.Assembly.ManifestModule.Name, secureUri, absoluteUri.ToString())
                );

            // The caller owns the returned stream and must dispose it.
            return resourceAsStream;
        }

        public override ICredentials Credentials
        {
            // Credentials cannot be set because nothing is fetched remotely. Assigning them
            // throws.
            set { throw new NotSupportedException(); }
        }
    }
}

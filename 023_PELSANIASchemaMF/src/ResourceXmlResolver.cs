using System;
using System.Net;
using System.Text;
using System.Xml;
using System.Resources;

namespace PELSANIA.Schema.MF
{
    // mimoś, tworzymy dedykowany resolver bo chcemy schemat i wszystkie jego dependency trzymać jako 
    // zasoby PELSANIA.Schema.MF, gdyż mamy pewność, że wersja jest integralna z projektem
    public class ResourceXmlResolver : XmlResolver
    {
        /// Miejsce na intercepcję wciągania ze schmatu wektorów: nazw, przestrzeni nazw, struktury plików itd
        public override Object GetEntity(Uri absoluteUri, String role, Type ofObjectToReturn)
        {
            StringBuilder resourceName = new StringBuilder();

            foreach (String i in absoluteUri.Segments)
            {
                String segment = i.Replace("/", String.Empty);
                // Segments keep their trailing slash, so "/" is the root segment and is skipped; a
                // segment named "xml" is dropped from the resource path.
                if (segment == "xml" || i == "/") continue;
                int dummy;
                // Numeric segments get an underscore prefix to match embedded resource naming,
                // where a name part cannot start with a digit; "2021" becomes "._2021".
                if (Int32.TryParse(segment, out dummy)) resourceName.Append("._" + segment);
                else resourceName.Append("." + segment);
            }

            Type resolver = this.GetType();
            var resourcePath = String.Format("{0}{1}", resolver.Namespace, resourceName.ToString());

            // Returns null rather than throwing when no resource has this exact name, hence the
            // check below.
            var retStream = resolver.Assembly.GetManifestResourceStream(resourcePath);
            if (retStream == null) throw new MissingManifestResourceException(String.Format("W bibliotece '{0}' nie udało się odnaleźć wbudowanego zasobu o nazwie '{1}'\nOryginalna nazwa szukanego zasobu to '{2}'",
                resolver.Assembly.ManifestModule.Name,
                resourcePath,
                absoluteUri.ToString()));
            return retStream;
        }
        /// <summary>
        /// Poświadczenia pozostają bez zmian
        /// </summary>
        public override ICredentials Credentials
        {
            // Assigned credentials are ignored; resources are read from the assembly, never over
            // the network.
            set { }
        }

    }
}

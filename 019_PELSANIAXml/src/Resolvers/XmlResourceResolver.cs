/*
 * Resolves schema and stylesheet URIs to streams embedded in a given assembly, turning URI path
 * segments into a dotted manifest resource name.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;

namespace PELSANIA.Xml.Resolvers {
    public class XmlResourceResolver : XmlResolver {
        private Assembly Assembly { get; set; }

        public XmlResourceResolver(Assembly assembly) {
            Assembly = assembly;
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn) {
            StringBuilder segments = new StringBuilder();

            foreach (var segment in absoluteUri.Segments) {
                var segmentName = segment.Replace("/", string.Empty);
                if (segmentName == "xml" || segment == "/")
                    continue;

                // Example: segments "/", "xml/", "schemas/", "2/" and "a.xsd" build
                // ".schemas._2.a.xsd", because a purely numeric segment gets an underscore in
                // front.
                segments.Append(int.TryParse(segmentName, out int num) ? "._" + segmentName : "." + segmentName);
            }

            var resourceName = $"{Assembly.GetName().Name}{segments.ToString()}";
            var resourceStream = Assembly.GetManifestResourceStream(resourceName);

            // A missing resource is reported with both the built resource name and the requested
            // URI.
            if (resourceStream == null)
                throw new System.Resources.MissingManifestResourceException($"W bibliotece '{ Assembly.ManifestModule.Name }' nie udało się odnaleźć wbudowanego zasobu o nazwie '{ resourceName }'\nOryginalna nazwa szukanego zasobu to '{ absoluteUri.ToString() }'");

            return resourceStream;
        }

        public override ICredentials Credentials {
            // Setting credentials always throws.
            set => throw new NotSupportedException();
        }
    }

}

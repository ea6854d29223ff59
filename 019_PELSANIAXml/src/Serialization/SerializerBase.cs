/*
 * Supplies the schema and the stylesheet for ValidationAndTransformBase from resources embedded
 * beside T. The assembly and namespace of T give the names "<namespace>.schemat.xsd" and
 * "<namespace>.styl.xsl", and the same content can also be deserialized into T.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace PELSANIA.Xml.Serialization {
	public abstract class SerializerBase<T> : ValidationAndTransformBase
		where T : class {

		private Type ContentType => typeof(T);
		private Assembly Assembly => ContentType.Assembly;
		private string Namespace => ContentType.Namespace;

		private string SchemaLocation {
			get {
				return string.Format("{0}.{1}", Namespace, "schemat.xsd");
			}
		}

		private string StyleLocation {
			get {
				return string.Format("{0}.{1}", Namespace, "styl.xsl");
			}
		}

		/// <summary>
		/// Each read asks the assembly for the resource again, and a missing resource gives null.
		/// </summary>
		protected override Stream SchemaStream => GetManifestResourceStream(SchemaLocation);
		protected override Stream StyleStream => GetManifestResourceStream(StyleLocation);

		protected SerializerBase(Stream contentStream) : base(contentStream) {
		}

		/// <summary>
		/// Uzyskanie obiektu deserializację obiektu typu T.
		/// </summary>
		/// <returns>Obiekt obiektu typu T.</returns>
		public object GetDeserializedObject() {
			// Reads from the start, whatever Validate or Transform left the position at.
			ContentStream.Position = 0;
			if (!SerializerHelper.Deserialize(ContentStream, out T obj, out System.Exception exception))
				throw exception;
			return obj;
		}

		private Stream GetManifestResourceStream(string location) {
			return Assembly.GetManifestResourceStream(location);
		}
	}

}

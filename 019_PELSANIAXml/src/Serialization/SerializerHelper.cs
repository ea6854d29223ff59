using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PELSANIA.Xml.Serialization {
	/// <summary>
	/// Klasa pomocnicza do    serializaci obiektu.
	/// </summary>
	public static class SerializerHelper {
		/// <summary>
		/// Serializacja danego obiektu.
		/// </summary>
		/// <typeparam name="T">Typ generyczny.</typeparam>
		/// <param name="obj">Obiekt do serializacji.</param>
		/// <returns>XmlReader</returns>
		public static XmlReader SerializeToXmlReader<T>(T obj) {
			// The MemoryStream stays open because the returned reader reads from it.
			var ser = new XmlSerializer(typeof(T));
			var ms = new MemoryStream();
			ser.Serialize(ms, obj);
			ms.Position = 0;
			return XmlReader.Create(ms);
		}

		/// <summary>
		/// Serializacja danego obiektu.
		/// </summary>
		/// <typeparam name="T">Typ generyczny.</typeparam>
		/// <param name="obj">Obiekt do serializacji.</param>
		/// <returns>Zserializowany XML w postaci ciągu znaków typu string.</returns>
		public static string SerializeToString<T>(T obj, bool omitXmlDeclaration, XmlSerializerNamespaces namespaces) {
			var ser = new XmlSerializer(typeof(T));
			var settings = new XmlWriterSettings {
				Indent = true,
				OmitXmlDeclaration = omitXmlDeclaration
			};
			using (var stream = new StringWriter()) {
				using (var writer = XmlWriter.Create(stream, settings)) {
					ser.Serialize(writer, obj, namespaces);
					// The text is read before the writer is disposed, so only what the writer has
					// already flushed is returned.
					return stream.ToString();
				}
			}
		}

		/// <summary>
		/// Serializacja danego obiektu.
		/// </summary>
		/// <typeparam name="T">Typ generyczny.</typeparam>
		/// <param name="obj">Obiekt do serializacji.</param>
		/// <param name="omitXmlDeclaration">Pomiń nagłówek xml</param>
		/// <param name="emptyNamesces">Czy generować puste nazwy dla przestrzeni nazw.</param>
		/// <returns>Zserializowany XML w postaci ciągu znaków typu string.</returns>
		public static string SerializeToString<T>(T obj, bool omitXmlDeclaration, bool emptyNamesces) {
			// A list holding only XmlQualifiedName.Empty suppresses the default xsi and xsd
			// namespace declarations.
			return SerializeToString(obj, omitXmlDeclaration, emptyNamesces ? new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }) : new XmlSerializerNamespaces());
		}

		/// <summary>
		/// Serializacja danego obiektu.
		/// </summary>
		/// <typeparam name="T">Typ generyczny.</typeparam>
		/// <param name="obj">Obiekt do serializacji.</param>
		/// <param name="omitXmlDeclaration">Pomiń nagłówek xml</param>
		/// <returns>Zserializowany XML w postaci ciągu znaków typu string.</returns>
		public static string SerializeToString<T>(T obj, bool omitXmlDeclaration) {
			return SerializeToString<T>(obj, omitXmlDeclaration, false);
		}

		/// <summary>
		/// Serializacja danego obiektu.
		/// </summary>
		/// <typeparam name="T">Typ generyczny.</typeparam>
		/// <param name="obj">Obiekt do serializacji.</param>
		/// <returns>Zserializowany XML w postaci ciągu znaków typu string.</returns>
		public static string SerializeToString<T>(T obj) {
			return SerializeToString<T>(obj, false, false);
		}

		/// <summary>
		/// Deserializacja danego XMLA.
		/// </summary>
		/// <typeparam name="T">Typ generyczny.</typeparam>
		/// <param name="content">Strumień do deserializacji.</param>
		/// <param name="obj">Zdeserializowany obiekt typu T.</param>
		/// <returns>Wynik deserializacji obiektu 'T'</returns>
		public static bool Deserialize<T>(Stream content, out T obj, out System.Exception exception) {
			// The out values are set first so they hold null and default(T) on failure.
			exception = null;
			obj = default(T);
			try {
				obj = Deserialize<T>(content);
				return true;
			} catch (System.Exception ex) {
				exception = ex;
				return false;
			}
		}

		/// <summary>
		/// Deserializacja danego XMLA.
		/// </summary>
		/// <typeparam name="T">Typ generyczny.</typeparam>
		/// <param name="content">Strumień do deserializacji.</param>
		/// <returns>Obiekt typu "T".</returns>
		public static T Deserialize<T>(Stream content) {
			var xmlSerializer = new XmlSerializer(typeof(T));
			return (T)xmlSerializer.Deserialize(content);
		}
	}
}

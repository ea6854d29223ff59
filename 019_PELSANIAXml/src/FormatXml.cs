/*
 * Re-indents XML with one tab per nesting level by writing it as UTF-16 into memory and reading it
 * back as a string. On malformed input the document overload returns an empty string, and the
 * string overload returns its input unchanged.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace PELSANIA.Xml {
	public static class FormatXml {
		/// <summary>
		/// Formatuje czytelnie XML.
		/// </summary>
		public static string Format(XmlDocument xmlDocument) {
			string retVal = "";

			MemoryStream mStream = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(mStream, Encoding.Unicode);

			try {
				writer.Formatting = Formatting.Indented;
				writer.Indentation = 1;
				writer.IndentChar = '\t';

				xmlDocument.WriteContentTo(writer);
				writer.Flush();
				mStream.Flush();

				// Rewinds the buffer so the reader starts at the written text rather than at its
				// end.
				mStream.Position = 0;

				var sReader = new StreamReader(mStream);
				var formattedXml = sReader.ReadToEnd();

				retVal = formattedXml;
			} catch (XmlException) {
			}

			mStream.Close();
			writer.Close();

			return retVal;
		}
		/// <summary>
		/// Formatuje czytelnie XML.
		/// </summary>
		public static string Format(string xmlDocumentString) {
			string retVal = "";

			MemoryStream mStream = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(mStream, Encoding.Unicode);
			XmlDocument document = new XmlDocument();

			try {
				// A parse failure here jumps to the catch, which hands back the original string.
				document.LoadXml(xmlDocumentString);

				writer.Formatting = Formatting.Indented;
				writer.Indentation = 1;
				writer.IndentChar = '\t';

				document.WriteContentTo(writer);
				writer.Flush();
				mStream.Flush();

				mStream.Position = 0;

				var sReader = new StreamReader(mStream);
				var formattedXml = sReader.ReadToEnd();

				retVal = formattedXml;
			} catch (XmlException) {
				return xmlDocumentString;
			}

			mStream.Close();
			writer.Close();

			return retVal;
		}
	}

}

/*
 * Compiles the schema supplied by a subclass once, in the constructor, and then on demand either
 * validates the content stream against it or runs the subclass stylesheet over it. Validation
 * findings go to ValidationCollector, which is built from the same reader settings, and Validate
 * reports success when the collector is empty. Validate and Transform both rewind the streams
 * first, so they can be called repeatedly and in any order.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Interfaces;
using PELSANIA.Xml.Xsl;

namespace PELSANIA.Xml {
	public abstract class ValidationAndTransformBase {
		protected virtual XmlResolver XsdResolver => new XmlUrlResolver();

		protected virtual XmlResolver XslResolver => new XmlUrlResolver();

		protected abstract Stream SchemaStream { get; }
		protected abstract Stream StyleStream { get; }

		public Stream ContentStream { get; private set; }
		public XmlParserContext XmlParserContext => CreateXmlParserContext();

		private XmlReaderSettings XmlReaderSettings { get; set; }
		public IValidationCollector ValidationCollector { get; set; }

		protected ValidationAndTransformBase(Stream contentStream) {
			ContentStream = contentStream;

			//Odczyt XmlSchemat (klasa wygenerowanych plików C#)
			XmlSchemaSet xmlSchemaSet = new XmlSchemaSet() {
				XmlResolver = XsdResolver
			};

			// The schema's includes and imports are resolved through XsdResolver, so a subclass
			// override decides where they are loaded from.
			XmlSchema schema = XmlSchema.Read(SchemaStream, null);

			xmlSchemaSet.ValidationEventHandler += SchemaCompileError;

			xmlSchemaSet.Add(schema);
			xmlSchemaSet.Compile();

			XmlReaderSettings = GetXmlReaderSettings();

			// ------------ Set schema -----------
			if (xmlSchemaSet != null)
				XmlReaderSettings.Schemas.Add(xmlSchemaSet);

			ValidationCollector = new XmlValidationCollector(XmlReaderSettings);
		}

		/// <summary>
		/// Any schema compile error aborts construction, and a missing embedded resource is thrown
		/// unwrapped so the caller sees it directly.
		/// </summary>
		private static void SchemaCompileError(object sender, ValidationEventArgs e) {
			if (e.Exception.InnerException is System.Resources.MissingManifestResourceException)
				throw e.Exception.InnerException;

			throw e.Exception;
		}

		private XmlReaderSettings GetXmlReaderSettings() {
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings {
				ValidationType = ValidationType.Schema,
				ConformanceLevel = ConformanceLevel.Auto,
				XmlResolver = null,
			};

			xmlReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
			xmlReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
			// Warnings are raised as validation events alongside errors.
			xmlReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
			return xmlReaderSettings;
		}

		private void ResetStreamPosition() {
			if (StyleStream != null)
				StyleStream.Position = 0;
			SchemaStream.Position = 0;
			ContentStream.Position = 0;
		}

		/// <summary>
		///  Rozpoczyna czytanie i walidacje danych w strumieniu.
		/// </summary>
		/// <returns>TRUE - Poprawnie zwalidowany.</returns>
		public bool Validate() {
			ResetStreamPosition();
			// Each call reports only its own run.
			ValidationCollector.Clear();

			using (var reader = XmlReader.Create(ContentStream, XmlReaderSettings, XmlParserContext)) {
				// Reading to the end is what drives validation, and nothing is kept from the
				// nodes.
				while (reader.Read())
					;

				reader.Close();
			}

			return !ValidationCollector.HasItems();
		}

		/// <summary>
		/// Subclasses can override this to give the reader a parser context, and null means none is
		/// used. It runs again on every access of XmlParserContext.
		/// </summary>
		protected virtual XmlParserContext CreateXmlParserContext() {
			return null;
		}

		public MemoryStream Transform() {
			ResetStreamPosition();

			XmlTransform xmlTransform = new XmlTransform();
			var memoryStream = xmlTransform.TransformToMemoryStream(StyleStream, ContentStream, XsdResolver, XslResolver);
			return memoryStream;
		}
	}

}

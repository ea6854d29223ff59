/*
 * Builds a sample XML document from a parsed schema element tree. The root gets an XML
 * declaration, a prefix looked up from the supplied namespaces and xmlns declarations for the
 * other namespaces, and then each child is added recursively with a placeholder value. Sequences
 * are flattened into their parent, a choice contributes only its first option, and recursive
 * elements are marked with a comment. The result can be returned as a document or as indented text
 * through FormatXml.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using PELSANIA.Xml.Schema;

namespace PELSANIA.Xml {
	public class XmlGenerator {
		private XmlDocument XmlDocument { get; set; }
		private XmlSerializerNamespaces Namespaces { get; set; }

		readonly Random rnd = new Random();

		public XmlGenerator(XmlSerializerNamespaces namespaces) {
			Namespaces = namespaces;
		}

		#region Methods
		/// <summary>
		/// Tworzy dokument xml.
		/// </summary>
		/// <param name="root">Schemat.</param>
		/// <returns>Dokument xml.</returns>
		public XmlDocument Generate(XsdSchemaElement root) {
			// A new document is made on each call, so one generator can be reused for several
			// schemas.
			XmlDocument = new XmlDocument();
			Process(root);

			return XmlDocument;
		}

		/// <summary>
		/// Tworzy dokument xml i sformatowuje go.
		/// </summary>
		/// <param name="root">Schemat.</param>
		/// <returns>Dokument xml.</returns>
		public string GeneratePrettyPrint(XsdSchemaElement root) {
			return FormatXml.Format(Generate(root));
		}

		/// <summary>
		/// Tworzenie dokumentu xml na podstawie schematu.
		/// </summary>
		/// <param name="root">Schemat.</param>
		private void Process(XsdSchemaElement root) {
			string namespacePrefix = GetNameSpecePrefix(root);
			string namepace = (root.SchemaObject as XmlSchemaElement).QualifiedName.Namespace;

			var declaration = XmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
			// The document is still empty here, so the declaration is appended as its first node.
			XmlDocument.InsertBefore(declaration, XmlDocument.DocumentElement);
			var node = XmlDocument.CreateElement(namespacePrefix, root.Name, namepace);

			// The root's own namespace is already declared through its prefix, and the entry named
			// xsd is left out.
			foreach (var item in Namespaces.ToArray().Where(x => x.Namespace != namepace && x.Name != "xsd"))
				node.SetAttribute("xmlns:" + item.Name, item.Namespace);

			XmlDocument.AppendChild(node);

			foreach (var item in root.Items)
				ProcessXsdSchemaElement(node, item);
		}

		/// <summary>
		/// Tworzenie poszczególnych elementów dokumentu.
		/// </summary>
		private void ProcessXsdSchemaElement(XmlElement parent, XsdSchemaElement xsdSchemaElement) {
			if (xsdSchemaElement.IsSequence) {
				foreach (var item in xsdSchemaElement.Items)
					ProcessXsdSchemaElement(parent, item);
			} else if (xsdSchemaElement.IsChoice) {
				// Example: a choice of A, B and C yields only an A element.
				ProcessXsdSchemaElement(parent, xsdSchemaElement.Items.FirstOrDefault());
			} else {
				string namespacePrefix = GetNameSpecePrefix(xsdSchemaElement);
				string namepace = (xsdSchemaElement.SchemaObject as XmlSchemaElement).QualifiedName.Namespace;

				var xmlElement = XmlDocument.CreateElement(namespacePrefix, xsdSchemaElement.Name, namepace);

				AddAttributes(xmlElement, xsdSchemaElement);
				if (!xsdSchemaElement.HasItems)
					AddValue(xmlElement, xsdSchemaElement);

				parent.AppendChild(xmlElement);
				// The comment is placed immediately before the element, so the element must
				// already be in the parent.
				AddComment(parent, xmlElement, xsdSchemaElement);

				if (xsdSchemaElement.HasItems)
					foreach (var item in xsdSchemaElement.Items)
						ProcessXsdSchemaElement(xmlElement, item);
			}
		}

		private void AddValue(XmlElement xmlElement, XsdSchemaElement xsdSchemaElement) {
			// Values are chosen in this order: the first enumeration value, then the fixed value,
			// then a placeholder by CLR type. Types not listed here, or a missing datatype
			// (TypeCode.Empty), leave the element empty.
			if (xsdSchemaElement.Restrictions.Enumeration.Any()) {
				XmlText newText = XmlDocument.CreateTextNode(xsdSchemaElement.Restrictions.Enumeration.FirstOrDefault().Value);
				xmlElement.AppendChild(newText);
			} else if (!string.IsNullOrEmpty(xsdSchemaElement.FixedValue)) {
				XmlText newText = XmlDocument.CreateTextNode(xsdSchemaElement.FixedValue);
				xmlElement.AppendChild(newText);
			} else {
				XmlText newText;
				switch (Type.GetTypeCode(xsdSchemaElement.Datatype?.ValueType)) {
					case TypeCode.String:
						newText = XmlDocument.CreateTextNode("String");
						xmlElement.AppendChild(newText);
						break;
					case TypeCode.Int16:
					case TypeCode.Int32:
					case TypeCode.Int64:
						// Integer elements get their declared minimum when there is one, and no
						// text otherwise.
						if (!string.IsNullOrEmpty(xsdSchemaElement.Restrictions.MinInclusive)) {
							newText = XmlDocument.CreateTextNode(xsdSchemaElement.Restrictions.MinInclusive);
							xmlElement.AppendChild(newText);
						}
						break;
					case TypeCode.Decimal:
						// Next(999) gives 0 to 998 and NextDouble adds a fraction below 1, so the
						// value lies in [0, 999). With FractionDigits 2, 412 + 0.5678 rounds to
						// 412.57.
						decimal value = Math.Round(new decimal(rnd.Next(999) + rnd.NextDouble()), Convert.ToInt32(xsdSchemaElement.Restrictions.FractionDigits));
						// XmlConvert writes the value in xs:decimal form, independent of the
						// current culture.
						newText = XmlDocument.CreateTextNode(XmlConvert.ToString(value));
						xmlElement.AppendChild(newText);
						break;
					case TypeCode.Boolean:
						newText = XmlDocument.CreateTextNode("true");
						xmlElement.AppendChild(newText);
						break;
					case TypeCode.DateTime:
						if (!string.IsNullOrEmpty(xsdSchemaElement.Restrictions.MinInclusive)) {
							newText = XmlDocument.CreateTextNode(xsdSchemaElement.Restrictions.MinInclusive);
							xmlElement.AppendChild(newText);
						}
						break;
				}
			}
		}

		private void AddComment(XmlElement parent, XmlElement xmlElement, XsdSchemaElement xsdSchemaElement) {
			if (xsdSchemaElement.IsRecursion) {
				XmlComment comment = XmlDocument.CreateComment("Pozycja rekurencyjna");
				parent.InsertBefore(comment, xmlElement);
			}
		}

		private void AddAttributes(XmlElement xmlElement, XsdSchemaElement xsdSchemaElement) {
			// Each schema attribute is written with its fixed value.
			foreach (XmlSchemaAttribute attribute in xsdSchemaElement.Attributes)
				xmlElement.SetAttribute(attribute.Name, attribute.FixedValue);
		}

		private string GetNameSpecePrefix(XsdSchemaElement xsdSchemaElement) {

			// Returns the prefix of the first namespace entry whose URI matches the element's
			// namespace, or null when none matches.
			return Namespaces.ToArray().Where(x => x.Namespace == (xsdSchemaElement.SchemaObject as XmlSchemaElement).QualifiedName.Namespace)?.FirstOrDefault()?.Name;
		}
		#endregion
	}
}

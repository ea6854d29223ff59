/*
 * Common contract for parsing an XML stream: validate it, transform it or deserialize it.
 */
using System.IO;
using PELSANIA.RALSAVEL.Interfaces;

namespace PELSANIA.Xml.Interfaces {

	public interface IDocumentParser {
		IValidationCollector ValidationCollector { get; set; }

		object GetDeserializedObject();
		bool Validate();
		MemoryStream Transform();
	}
}

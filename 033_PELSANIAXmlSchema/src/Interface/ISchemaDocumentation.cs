using System.Collections;

namespace PELSANIA.Xml.Schema.Interface
{
    /// <summary>
    /// Source of the xs:documentation entries (XmlSchemaDocumentation) of a schema object.
    /// </summary>
    public interface ISchemaDocumentation
    {
        IEnumerable SchemaDocumentations { get; }
    }
}

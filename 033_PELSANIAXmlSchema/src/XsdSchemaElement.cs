using PELSANIA.Xml.Schema.Interface;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace PELSANIA.Xml.Schema
{
    /// <summary>
    /// Facets of a simple type: enumeration values, minimum and fraction digits.
    /// </summary>
    public class XsdRestrictions
    {
        /// <summary>
        /// Collection properties are get-only and created with the object, so they are never null.
        /// Numeric facets are kept as the schema's text, unparsed.
        /// </summary>
        public List<XmlSchemaEnumerationFacet> Enumeration { get; } = new List<XmlSchemaEnumerationFacet>();
        public string MinInclusive { get; set; }
        public string FractionDigits { get; set; }
    }

    /// <summary>
    /// One node of a schema tree: an element, or a sequence/choice grouping its items.
    /// </summary>
    public class XsdSchemaElement : ITreeNode<XsdSchemaElement>, ISchemaDocumentation
    {
        public string Name { get; set; }
        public XmlSchemaObject SchemaObject { get; set; }
        /// <summary>
        /// Children of this node. For a sequence or choice, these are the grouped items.
        /// </summary>
        public List<XsdSchemaElement> Items { get; } = new List<XsdSchemaElement>();
        /// <summary>
        /// Tree consumers see the children only as a read-only sequence.
        /// </summary>
        IEnumerable<XsdSchemaElement> ITreeNode<XsdSchemaElement>.Items => Items;
        public bool IsSequence { get; set; }
        public bool IsChoice { get; set; }
        /// <summary>
        /// False for leaf elements, and for groups with no items.
        /// </summary>
        public bool HasItems => Items.Any();
        public bool IsRecursion { get; set; }
        public string FixedValue { get; set; }
        public XmlSchemaDatatype Datatype { get; set; }
        public List<XmlSchemaAttribute> Attributes { get; } = new List<XmlSchemaAttribute>();
        public XsdRestrictions Restrictions { get; } = new XsdRestrictions();
        public List<XmlSchemaDocumentation> SchemaDocumentations { get; } = new List<XmlSchemaDocumentation>();
        /// <summary>
        /// Non-generic view of the same list, for the ISchemaDocumentation contract.
        /// </summary>
        IEnumerable ISchemaDocumentation.SchemaDocumentations => SchemaDocumentations;
    }
}

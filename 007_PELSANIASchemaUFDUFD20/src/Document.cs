/*
 * Top-level container of the document that XmlSerializer maps to and from XML, one child element
 * per public property, with nested types carrying header, party, line and summary data. No member
 * runs logic: each property returns what the caller or the deserializer last assigned, so keeping
 * parts such as Lines and Summary consistent is up to the code that fills them. Optional values
 * follow the serializer's Specified-flag convention, and arrays use wrapper elements with named
 * items.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    
    public class Document {
        
        private TSystemInfo systemInfoField;
        
        private TDocumentType documentTypeField;
        
        private TDocumentVersion documentVersionField;

        /// <summary>
        /// Serialized only while inventoryTypeFieldSpecified is true; assigning InventoryType
        /// leaves that flag untouched, so a caller that sets the value but not
        /// InventoryTypeSpecified gets no InventoryType element in the output.
        /// </summary>
        private TInventoryType inventoryTypeField;

        private bool inventoryTypeFieldSpecified;
        
        private THeader headerField;
        
        private TParties partiesField;
        
        private TNewTransportMean[] newTransportMeansField;
        
        private TLine[] linesField;
        
        private TSummary summaryField;
        
        private TTransactionTerms transactionTermsField;
        
        public TSystemInfo SystemInfo {
            get {
                return this.systemInfoField;
            }
            set {
                this.systemInfoField = value;
            }
        }
        
        public TDocumentType DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
        
        public TDocumentVersion DocumentVersion {
            get {
                return this.documentVersionField;
            }
            set {
                this.documentVersionField = value;
            }
        }

        public TInventoryType InventoryType {
            get {
                return this.inventoryTypeField;
            }
            set {
                this.inventoryTypeField = value;
            }
        }

        /// <summary>
        /// XmlSerializer pairs this flag with InventoryType by the Specified suffix and sets it to
        /// true when it reads the element; XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InventoryTypeSpecified {
            get {
                return this.inventoryTypeFieldSpecified;
            }
            set {
                this.inventoryTypeFieldSpecified = value;
            }
        }
        
        public THeader Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        public TParties Parties {
            get {
                return this.partiesField;
            }
            set {
                this.partiesField = value;
            }
        }
        
        /// <summary>
        /// Written as a NewTransportMeans wrapper with one NewTransportMean child per entry;
        /// IsNullable=false makes null entries be skipped rather than written as nil, and a null
        /// array writes no wrapper at all.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("NewTransportMean", IsNullable=false)]
        public TNewTransportMean[] NewTransportMeans {
            get {
                return this.newTransportMeansField;
            }
            set {
                this.newTransportMeansField = value;
            }
        }
        
        /// <summary>
        /// Same wrapper scheme with Line items: a null Lines writes nothing, while an empty array
        /// writes an empty Lines element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Line", IsNullable=false)]
        public TLine[] Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }
        
        public TSummary Summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
            }
        }
        
        public TTransactionTerms TransactionTerms {
            get {
                return this.transactionTermsField;
            }
            set {
                this.transactionTermsField = value;
            }
        }
    }
}

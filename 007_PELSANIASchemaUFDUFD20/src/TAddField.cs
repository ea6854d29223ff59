/*
 * Holds one extra header field as four strings, serialized as an AddField item inside
 * THeader.AddFields. Nothing parses or checks them: FieldValue stays text whatever FieldType
 * holds, and any member left null is omitted from the XML.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    
    
    public class TAddField {
        
        /// <summary>
        /// Kept as a string, so values such as "01" and "1" round-trip as different values.
        /// </summary>
        private string fieldNoField;
        
        private string fieldNameField;
        
        private string fieldTypeField;
        
        private string fieldValueField;
        
        public string FieldNo {
            get {
                return this.fieldNoField;
            }
            set {
                this.fieldNoField = value;
            }
        }
        
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        public string FieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        public string FieldValue {
            get {
                return this.fieldValueField;
            }
            set {
                this.fieldValueField = value;
            }
        }
    }
}

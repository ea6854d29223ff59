/*
 * Carries one agreement, an optional date and a number, written as an Agreement item of
 * TTransactionTerms.Agreements.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    
    public class TAgreement {
        
        private System.DateTime agrDateField;

        /// <summary>
        /// AgrDate is written only while this flag is true, and the AgrDate setter does not set it;
        /// with no DataType given, the date is written as a full date-time value.
        /// </summary>
        private bool agrDateFieldSpecified;
        
        private string agrNumberField;
        
        public System.DateTime AgrDate {
            get {
                return this.agrDateField;
            }
            set {
                this.agrDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AgrDateSpecified {
            get {
                return this.agrDateFieldSpecified;
            }
            set {
                this.agrDateFieldSpecified = value;
            }
        }
        
        public string AgrNumber {
            get {
                return this.agrNumberField;
            }
            set {
                this.agrNumberField = value;
            }
        }
    }
}

/*
 * Wraps the agreement list: Agreements is written as one wrapper with an Agreement child per
 * non-null entry, and not at all when null.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    
    
    public class TTransactionTerms {
        
        private TAgreement[] agreementsField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Agreement", IsNullable=false)]
        public TAgreement[] Agreements {
            get {
                return this.agreementsField;
            }
            set {
                this.agreementsField = value;
            }
        }
    }
}

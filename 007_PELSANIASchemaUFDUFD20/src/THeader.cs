/*
 * Header data of a document held for XmlSerializer: numbering and dates, function and
 * classification codes, currency, payment, references, advances and a set of optional flags and
 * amounts, each property storing what is assigned with no checks between them. Every DateTime,
 * decimal and sbyte member except Date is optional through the Specified convention: a private
 * bool beside the value decides whether the serializer writes it, the serializer sets it true when
 * it reads the element, and the value setters never touch it. Strings and arrays are left out of
 * the output simply by being null.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    
    public class THeader {
        
        /// <summary>
        /// Plain string, so a null Number is omitted from the XML rather than written empty;
        /// nothing here checks its format.
        /// </summary>
        private string numberField;
        
        /// <summary>
        /// Date has no Specified flag, so it is always written; an instance whose Date was never
        /// set serializes DateTime.MinValue.
        /// </summary>
        private System.DateTime dateField;
        
        private string referenceKSeFNumberField;

        private System.DateTime referenceKSeFDateField;

        /// <summary>
        /// Gates ReferenceKSeFDate only; ReferenceKSeFNumber above is a string and appears whenever
        /// it is non-null, so the number and the date can be written independently of each other.
        /// </summary>
        private bool referenceKSeFDateFieldSpecified;
        
        private TDocumentFunctionCode documentFunctionCodeField;
        
        private TAddField[] addFieldsField;
        
        private TDocumentCode[] documentClassificationField;
        
        private TInvoiceType invoiceTypeField;

        /// <summary>
        /// Flag for InvoiceType; its default false keeps InvoiceType out of the output even if a
        /// value was assigned.
        /// </summary>
        private bool invoiceTypeFieldSpecified;
        
        /// <summary>
        /// Sales, delivery and duplicate dates each carry their own flag below, so any mix of them
        /// can be present; each is written as a full date-time value since no DataType is given.
        /// </summary>
        private System.DateTime salesDateField;

        private bool salesDateFieldSpecified;
        
        private System.DateTime deliveryDateField;

        private bool deliveryDateFieldSpecified;

        private System.DateTime duplicateDateField;

        private bool duplicateDateFieldSpecified;
        
        private TKodWaluty currencyField;

        /// <summary>
        /// Currency is emitted only when this is true; a header built in code with
        /// CurrencySpecified left false serializes without any currency element.
        /// </summary>
        private bool currencyFieldSpecified;
        
        private sbyte tpField;

        private bool tpFieldSpecified;
        
        private string dodatkowyOpisField;
        
        private TPayment paymentField;
        
        private TReference referenceField;
        
        /// <summary>
        /// MultiReference sits beside the single Reference; nothing here makes them exclusive, so
        /// both are serialized when both are set, the array as a MultiReference wrapper with
        /// Reference items.
        /// </summary>
        private TReference[] multiReferenceField;

        private TMarginType marginTypeField;

        private bool marginTypeFieldSpecified;
        
        private TAdvances advancesField;
        
        /// <summary>
        /// CashAccounting, SplitPayment, TriangularOperation, SelfFactoring and ReverseCharge are
        /// sbyte values with their own flags: a value of 0 with its flag true is written as 0,
        /// whereas a false flag writes nothing, so 0 and absent stay distinguishable.
        /// </summary>
        private sbyte cashAccountingField;

        private bool cashAccountingFieldSpecified;
        
        private sbyte splitPaymentField;

        private bool splitPaymentFieldSpecified;
        
        private sbyte triangularOperationField;

        private bool triangularOperationFieldSpecified;
        
        private string remarksField;
        
        /// <summary>
        /// No XmlArrayItem here, so XmlSerializer writes a GoodsIssuedDocNumber wrapper whose items
        /// use the default element name string.
        /// </summary>
        private string[] goodsIssuedDocNumberField;
        
        private TInvoicePeriod invoicePeriodField;
        
        private decimal exchangeRateZField;

        /// <summary>
        /// ExchangeRateZ is written only when this is true; the decimal is written in invariant
        /// form with a dot and keeps the scale it holds, so 4.2500m appears as 4.2500.
        /// </summary>
        private bool exchangeRateZFieldSpecified;
        
        private sbyte selfFactoringField;

        private bool selfFactoringFieldSpecified;
        
        private sbyte reverseChargeField;

        private bool reverseChargeFieldSpecified;
        
        public string Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        public string ReferenceKSeFNumber {
            get {
                return this.referenceKSeFNumberField;
            }
            set {
                this.referenceKSeFNumberField = value;
            }
        }

        public System.DateTime ReferenceKSeFDate {
            get {
                return this.referenceKSeFDateField;
            }
            set {
                this.referenceKSeFDateField = value;
            }
        }

        /// <summary>
        /// Reading a document that contains ReferenceKSeFDate sets this to true, so after
        /// deserialization the flag tells a present date from the DateTime default.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceKSeFDateSpecified {
            get {
                return this.referenceKSeFDateFieldSpecified;
            }
            set {
                this.referenceKSeFDateFieldSpecified = value;
            }
        }
        
        public TDocumentFunctionCode DocumentFunctionCode {
            get {
                return this.documentFunctionCodeField;
            }
            set {
                this.documentFunctionCodeField = value;
            }
        }
        
        /// <summary>
        /// A null AddFields writes no AddFields element; otherwise each non-null TAddField becomes
        /// an AddField child and null entries are dropped because of IsNullable=false.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("AddField", IsNullable=false)]
        public TAddField[] AddFields {
            get {
                return this.addFieldsField;
            }
            set {
                this.addFieldsField = value;
            }
        }
        
        /// <summary>
        /// Wrapped the same way with DocumentCode items; an empty array still writes an empty
        /// DocumentClassification element, unlike null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DocumentCode", IsNullable=false)]
        public TDocumentCode[] DocumentClassification {
            get {
                return this.documentClassificationField;
            }
            set {
                this.documentClassificationField = value;
            }
        }
        
        public TInvoiceType InvoiceType {
            get {
                return this.invoiceTypeField;
            }
            set {
                this.invoiceTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceTypeSpecified {
            get {
                return this.invoiceTypeFieldSpecified;
            }
            set {
                this.invoiceTypeFieldSpecified = value;
            }
        }
        
        public System.DateTime SalesDate {
            get {
                return this.salesDateField;
            }
            set {
                this.salesDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesDateSpecified {
            get {
                return this.salesDateFieldSpecified;
            }
            set {
                this.salesDateFieldSpecified = value;
            }
        }
        
        public System.DateTime DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryDateSpecified {
            get {
                return this.deliveryDateFieldSpecified;
            }
            set {
                this.deliveryDateFieldSpecified = value;
            }
        }

        public System.DateTime DuplicateDate {
            get {
                return this.duplicateDateField;
            }
            set {
                this.duplicateDateField = value;
            }
        }

        /// <summary>
        /// Set this together with DuplicateDate; the DuplicateDate setter alone leaves it false and
        /// the date is dropped on write.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DuplicateDateSpecified {
            get {
                return this.duplicateDateFieldSpecified;
            }
            set {
                this.duplicateDateFieldSpecified = value;
            }
        }
        
        public TKodWaluty Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified {
            get {
                return this.currencyFieldSpecified;
            }
            set {
                this.currencyFieldSpecified = value;
            }
        }
        
        public sbyte TP {
            get {
                return this.tpField;
            }
            set {
                this.tpField = value;
            }
        }

        /// <summary>
        /// Controls whether TP is written; while it is false the sbyte value, even a nonzero one,
        /// does not reach the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TPSpecified {
            get {
                return this.tpFieldSpecified;
            }
            set {
                this.tpFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Stored and written independently of Remarks; a null value omits the element.
        /// </summary>
        public string DodatkowyOpis {
            get {
                return this.dodatkowyOpisField;
            }
            set {
                this.dodatkowyOpisField = value;
            }
        }
        
        public TPayment Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        public TReference Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", IsNullable=false)]
        public TReference[] MultiReference {
            get {
                return this.multiReferenceField;
            }
            set {
                this.multiReferenceField = value;
            }
        }
        
        public TMarginType MarginType {
            get {
                return this.marginTypeField;
            }
            set {
                this.marginTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MarginTypeSpecified {
            get {
                return this.marginTypeFieldSpecified;
            }
            set {
                this.marginTypeFieldSpecified = value;
            }
        }
        
        public TAdvances Advances {
            get {
                return this.advancesField;
            }
            set {
                this.advancesField = value;
            }
        }
        
        public sbyte CashAccounting {
            get {
                return this.cashAccountingField;
            }
            set {
                this.cashAccountingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashAccountingSpecified {
            get {
                return this.cashAccountingFieldSpecified;
            }
            set {
                this.cashAccountingFieldSpecified = value;
            }
        }
        
        public sbyte SplitPayment {
            get {
                return this.splitPaymentField;
            }
            set {
                this.splitPaymentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SplitPaymentSpecified {
            get {
                return this.splitPaymentFieldSpecified;
            }
            set {
                this.splitPaymentFieldSpecified = value;
            }
        }
        
        public sbyte TriangularOperation {
            get {
                return this.triangularOperationField;
            }
            set {
                this.triangularOperationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TriangularOperationSpecified {
            get {
                return this.triangularOperationFieldSpecified;
            }
            set {
                this.triangularOperationFieldSpecified = value;
            }
        }
        
        public string Remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
            }
        }
        
        public string[] GoodsIssuedDocNumber {
            get {
                return this.goodsIssuedDocNumberField;
            }
            set {
                this.goodsIssuedDocNumberField = value;
            }
        }
        
        public TInvoicePeriod InvoicePeriod {
            get {
                return this.invoicePeriodField;
            }
            set {
                this.invoicePeriodField = value;
            }
        }
        
        public decimal ExchangeRateZ {
            get {
                return this.exchangeRateZField;
            }
            set {
                this.exchangeRateZField = value;
            }
        }

        /// <summary>
        /// On read, a document without ExchangeRateZ leaves this false and ExchangeRateZ at 0, so
        /// check the flag before using the value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExchangeRateZSpecified {
            get {
                return this.exchangeRateZFieldSpecified;
            }
            set {
                this.exchangeRateZFieldSpecified = value;
            }
        }
        
        public sbyte SelfFactoring {
            get {
                return this.selfFactoringField;
            }
            set {
                this.selfFactoringField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SelfFactoringSpecified {
            get {
                return this.selfFactoringFieldSpecified;
            }
            set {
                this.selfFactoringFieldSpecified = value;
            }
        }
        
        public sbyte ReverseCharge {
            get {
                return this.reverseChargeField;
            }
            set {
                this.reverseChargeField = value;
            }
        }

        /// <summary>
        /// Like the other flags, this is not reset by clearing ReverseCharge, so setting the value
        /// back to 0 still writes 0 while this stays true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReverseChargeSpecified {
            get {
                return this.reverseChargeFieldSpecified;
            }
            set {
                this.reverseChargeFieldSpecified = value;
            }
        }
    }
}

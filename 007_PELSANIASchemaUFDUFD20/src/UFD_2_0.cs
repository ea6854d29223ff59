/*
 * Holds plain data classes that describe a document summary, its lines, line allowances and
 * references, vehicle details and a ship-from party in a shape that
 * System.Xml.Serialization.XmlSerializer can read and write. No member computes anything: every
 * property only stores or returns its own backing field, and nothing checks one value against
 * another. Value-typed members come in pairs with a bool XxxSpecified flag, which the serializer
 * uses to decide whether the element exists at all. TSummary refers to TTaxSummaryLine entries,
 * and TLine pulls together TMapInfo, TTaxReference, TAllowance, TLineClassification and
 * TPreviousLineClassification.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    /// <summary>
    /// Document-level totals in three groups (current, previous and correction), each with a
    /// base-suffixed and a plain variant of the net, taxable, tax and gross totals, plus a tax
    /// summary list. The class has no constructor of its own, so the implicit parameterless one
    /// used by XmlSerializer leaves every decimal at 0, every flag false and TaxSummary null.
    /// Nothing ties one total to another or to the tax summary lines: a caller that changes one
    /// amount must keep the related ones consistent itself.
    /// </summary>
    public class TSummary {
        
        /// <summary>
        /// Kept as a string rather than a number, so the text is written and read back exactly as
        /// given and no numeric parsing happens during deserialization; null means the element is
        /// left out.
        /// </summary>
        private string totalLinesField;
        
        /// <summary>
        /// Each decimal below is paired with a Specified flag because a decimal cannot be null.
        /// With the flag false the element is not written even when the value is non-zero, and with
        /// it true a value of 0 is still written as an element.
        /// </summary>
        private decimal totalNetAmountbaseField;

        /// <summary>
        /// When XML is read and the matching element is present, XmlSerializer sets this flag to
        /// true. When the element is absent the flag stays false and the decimal keeps 0, so
        /// readers must check the flag before treating 0 as a real amount.
        /// </summary>
        private bool totalNetAmountbaseFieldSpecified;
        
        private decimal totalTaxableAmountbaseField;

        private bool totalTaxableAmountbaseFieldSpecified;
        
        private decimal totalTaxAmountbaseField;

        private bool totalTaxAmountbaseFieldSpecified;
        
        private decimal totalGrossAmountbaseField;

        private bool totalGrossAmountbaseFieldSpecified;
        
        private decimal totalNetAmountField;

        private bool totalNetAmountFieldSpecified;
        
        private decimal totalTaxableAmountField;

        private bool totalTaxableAmountFieldSpecified;
        
        private decimal totalTaxAmountField;

        private bool totalTaxAmountFieldSpecified;
        
        private decimal totalGrossAmountField;

        private bool totalGrossAmountFieldSpecified;
        
        private decimal totalDiscountAmountField;

        private bool totalDiscountAmountFieldSpecified;
        
        /// <summary>
        /// The previous group lists net, tax, taxable, gross, while the current group lists net,
        /// taxable, tax, gross. Element order in the output follows the order the properties are
        /// declared, so this ordering is part of the XML shape and should not be tidied up.
        /// </summary>
        private decimal previousTotalNetAmountbaseField;

        private bool previousTotalNetAmountbaseFieldSpecified;
        
        private decimal previousTotalTaxAmountbaseField;

        private bool previousTotalTaxAmountbaseFieldSpecified;
        
        private decimal previousTotalTaxableAmountbaseField;

        private bool previousTotalTaxableAmountbaseFieldSpecified;
        
        private decimal previousTotalGrossAmountbaseField;

        private bool previousTotalGrossAmountbaseFieldSpecified;
        
        private decimal previousTotalNetAmountField;

        private bool previousTotalNetAmountFieldSpecified;
        
        private decimal previousTotalTaxAmountField;

        private bool previousTotalTaxAmountFieldSpecified;
        
        private decimal previousTotalTaxableAmountField;

        private bool previousTotalTaxableAmountFieldSpecified;
        
        private decimal previousTotalGrossAmountField;

        private bool previousTotalGrossAmountFieldSpecified;
        
        /// <summary>
        /// The correction totals use the same net, tax, taxable, gross order as the previous group
        /// and the same value-plus-flag pairing. Like every other total, they are stored as given
        /// and never derived from the current and previous amounts.
        /// </summary>
        private decimal correctionTotalNetAmountbaseField;

        private bool correctionTotalNetAmountbaseFieldSpecified;
        
        private decimal correctionTotalTaxAmountbaseField;

        private bool correctionTotalTaxAmountbaseFieldSpecified;
        
        private decimal correctionTotalTaxableAmountbaseField;

        private bool correctionTotalTaxableAmountbaseFieldSpecified;
        
        private decimal correctionTotalGrossAmountbaseField;

        private bool correctionTotalGrossAmountbaseFieldSpecified;
        
        private decimal correctionTotalNetAmountField;

        private bool correctionTotalNetAmountFieldSpecified;
        
        private decimal correctionTotalTaxAmountField;

        private bool correctionTotalTaxAmountFieldSpecified;
        
        private decimal correctionTotalTaxableAmountField;

        private bool correctionTotalTaxableAmountFieldSpecified;
        
        private decimal correctionTotalGrossAmountField;

        private bool correctionTotalGrossAmountFieldSpecified;
        
        /// <summary>
        /// Null until assigned. While it is null, the whole Tax-Summary wrapper element is omitted
        /// from the output.
        /// </summary>
        private TTaxSummaryLine[] taxSummaryField;
        
        /// <summary>
        /// With no attribute, the XML element name is taken from the property name, so renaming any
        /// property in these classes changes the element name and breaks reading of existing
        /// documents.
        /// </summary>
        public string TotalLines {
            get {
                return this.totalLinesField;
            }
            set {
                this.totalLinesField = value;
            }
        }
        
        /// <summary>
        /// Both a getter and a setter are required. XmlSerializer skips read-only properties of
        /// this kind, so removing the setter would silently drop the element from the output.
        /// </summary>
        public decimal TotalNetAmountbase {
            get {
                return this.totalNetAmountbaseField;
            }
            set {
                this.totalNetAmountbaseField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore stops the flag from becoming an element of its own. The serializer still finds
        /// it by its name, which must stay the value property's name plus Specified for the pairing
        /// to work.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalNetAmountbaseSpecified {
            get {
                return this.totalNetAmountbaseFieldSpecified;
            }
            set {
                this.totalNetAmountbaseFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// A bare assignment of TotalTaxableAmountbase is not enough to produce output. For
        /// example, setting it to 250 while TotalTaxableAmountbaseSpecified is false writes
        /// nothing, and setting the flag alone writes 0.
        /// </summary>
        public decimal TotalTaxableAmountbase {
            get {
                return this.totalTaxableAmountbaseField;
            }
            set {
                this.totalTaxableAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalTaxableAmountbaseSpecified {
            get {
                return this.totalTaxableAmountbaseFieldSpecified;
            }
            set {
                this.totalTaxableAmountbaseFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The decimal is written with invariant-culture formatting, so the decimal separator is a
        /// point whatever the current thread's culture.
        /// </summary>
        public decimal TotalTaxAmountbase {
            get {
                return this.totalTaxAmountbaseField;
            }
            set {
                this.totalTaxAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalTaxAmountbaseSpecified {
            get {
                return this.totalTaxAmountbaseFieldSpecified;
            }
            set {
                this.totalTaxAmountbaseFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// This gross base total closes the base-suffixed current group. Like the others, it is
        /// serialized only when TotalGrossAmountbaseSpecified is true.
        /// </summary>
        public decimal TotalGrossAmountbase {
            get {
                return this.totalGrossAmountbaseField;
            }
            set {
                this.totalGrossAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalGrossAmountbaseSpecified {
            get {
                return this.totalGrossAmountbaseFieldSpecified;
            }
            set {
                this.totalGrossAmountbaseFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The plain (non-base) totals are separate elements from the base-suffixed ones. Setting
        /// one never sets or converts the other, and either group can be present without the other.
        /// </summary>
        public decimal TotalNetAmount {
            get {
                return this.totalNetAmountField;
            }
            set {
                this.totalNetAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalNetAmountSpecified {
            get {
                return this.totalNetAmountFieldSpecified;
            }
            set {
                this.totalNetAmountFieldSpecified = value;
            }
        }
        
        public decimal TotalTaxableAmount {
            get {
                return this.totalTaxableAmountField;
            }
            set {
                this.totalTaxableAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalTaxableAmountSpecified {
            get {
                return this.totalTaxableAmountFieldSpecified;
            }
            set {
                this.totalTaxableAmountFieldSpecified = value;
            }
        }
        
        public decimal TotalTaxAmount {
            get {
                return this.totalTaxAmountField;
            }
            set {
                this.totalTaxAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalTaxAmountSpecified {
            get {
                return this.totalTaxAmountFieldSpecified;
            }
            set {
                this.totalTaxAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Stored exactly as assigned. No rounding or recalculation happens here or in the setter.
        /// </summary>
        public decimal TotalGrossAmount {
            get {
                return this.totalGrossAmountField;
            }
            set {
                this.totalGrossAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalGrossAmountSpecified {
            get {
                return this.totalGrossAmountFieldSpecified;
            }
            set {
                this.totalGrossAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The discount total exists only in the current group. The previous and correction groups
        /// have no counterpart, so code copying totals between groups must skip it.
        /// </summary>
        public decimal TotalDiscountAmount {
            get {
                return this.totalDiscountAmountField;
            }
            set {
                this.totalDiscountAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalDiscountAmountSpecified {
            get {
                return this.totalDiscountAmountFieldSpecified;
            }
            set {
                this.totalDiscountAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The previous group follows the same pattern as the current one. On deserialization, only
        /// the elements found in the XML have their flags set, so a partly filled previous group is
        /// possible.
        /// </summary>
        public decimal PreviousTotalNetAmountbase {
            get {
                return this.previousTotalNetAmountbaseField;
            }
            set {
                this.previousTotalNetAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalNetAmountbaseSpecified {
            get {
                return this.previousTotalNetAmountbaseFieldSpecified;
            }
            set {
                this.previousTotalNetAmountbaseFieldSpecified = value;
            }
        }
        
        public decimal PreviousTotalTaxAmountbase {
            get {
                return this.previousTotalTaxAmountbaseField;
            }
            set {
                this.previousTotalTaxAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalTaxAmountbaseSpecified {
            get {
                return this.previousTotalTaxAmountbaseFieldSpecified;
            }
            set {
                this.previousTotalTaxAmountbaseFieldSpecified = value;
            }
        }
        
        public decimal PreviousTotalTaxableAmountbase {
            get {
                return this.previousTotalTaxableAmountbaseField;
            }
            set {
                this.previousTotalTaxableAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalTaxableAmountbaseSpecified {
            get {
                return this.previousTotalTaxableAmountbaseFieldSpecified;
            }
            set {
                this.previousTotalTaxableAmountbaseFieldSpecified = value;
            }
        }
        
        public decimal PreviousTotalGrossAmountbase {
            get {
                return this.previousTotalGrossAmountbaseField;
            }
            set {
                this.previousTotalGrossAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalGrossAmountbaseSpecified {
            get {
                return this.previousTotalGrossAmountbaseFieldSpecified;
            }
            set {
                this.previousTotalGrossAmountbaseFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The plain previous totals are independent of their base-suffixed siblings above, just as
        /// in the current group.
        /// </summary>
        public decimal PreviousTotalNetAmount {
            get {
                return this.previousTotalNetAmountField;
            }
            set {
                this.previousTotalNetAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalNetAmountSpecified {
            get {
                return this.previousTotalNetAmountFieldSpecified;
            }
            set {
                this.previousTotalNetAmountFieldSpecified = value;
            }
        }
        
        public decimal PreviousTotalTaxAmount {
            get {
                return this.previousTotalTaxAmountField;
            }
            set {
                this.previousTotalTaxAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalTaxAmountSpecified {
            get {
                return this.previousTotalTaxAmountFieldSpecified;
            }
            set {
                this.previousTotalTaxAmountFieldSpecified = value;
            }
        }
        
        public decimal PreviousTotalTaxableAmount {
            get {
                return this.previousTotalTaxableAmountField;
            }
            set {
                this.previousTotalTaxableAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalTaxableAmountSpecified {
            get {
                return this.previousTotalTaxableAmountFieldSpecified;
            }
            set {
                this.previousTotalTaxableAmountFieldSpecified = value;
            }
        }
        
        public decimal PreviousTotalGrossAmount {
            get {
                return this.previousTotalGrossAmountField;
            }
            set {
                this.previousTotalGrossAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTotalGrossAmountSpecified {
            get {
                return this.previousTotalGrossAmountFieldSpecified;
            }
            set {
                this.previousTotalGrossAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// A correction total may be negative. The decimal and its setter accept any sign, and the
        /// flag alone decides whether the element is written.
        /// </summary>
        public decimal CorrectionTotalNetAmountbase {
            get {
                return this.correctionTotalNetAmountbaseField;
            }
            set {
                this.correctionTotalNetAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalNetAmountbaseSpecified {
            get {
                return this.correctionTotalNetAmountbaseFieldSpecified;
            }
            set {
                this.correctionTotalNetAmountbaseFieldSpecified = value;
            }
        }
        
        public decimal CorrectionTotalTaxAmountbase {
            get {
                return this.correctionTotalTaxAmountbaseField;
            }
            set {
                this.correctionTotalTaxAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalTaxAmountbaseSpecified {
            get {
                return this.correctionTotalTaxAmountbaseFieldSpecified;
            }
            set {
                this.correctionTotalTaxAmountbaseFieldSpecified = value;
            }
        }
        
        public decimal CorrectionTotalTaxableAmountbase {
            get {
                return this.correctionTotalTaxableAmountbaseField;
            }
            set {
                this.correctionTotalTaxableAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalTaxableAmountbaseSpecified {
            get {
                return this.correctionTotalTaxableAmountbaseFieldSpecified;
            }
            set {
                this.correctionTotalTaxableAmountbaseFieldSpecified = value;
            }
        }
        
        public decimal CorrectionTotalGrossAmountbase {
            get {
                return this.correctionTotalGrossAmountbaseField;
            }
            set {
                this.correctionTotalGrossAmountbaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalGrossAmountbaseSpecified {
            get {
                return this.correctionTotalGrossAmountbaseFieldSpecified;
            }
            set {
                this.correctionTotalGrossAmountbaseFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The plain correction totals are separate elements from the base-suffixed correction
        /// totals above them.
        /// </summary>
        public decimal CorrectionTotalNetAmount {
            get {
                return this.correctionTotalNetAmountField;
            }
            set {
                this.correctionTotalNetAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalNetAmountSpecified {
            get {
                return this.correctionTotalNetAmountFieldSpecified;
            }
            set {
                this.correctionTotalNetAmountFieldSpecified = value;
            }
        }
        
        public decimal CorrectionTotalTaxAmount {
            get {
                return this.correctionTotalTaxAmountField;
            }
            set {
                this.correctionTotalTaxAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalTaxAmountSpecified {
            get {
                return this.correctionTotalTaxAmountFieldSpecified;
            }
            set {
                this.correctionTotalTaxAmountFieldSpecified = value;
            }
        }
        
        public decimal CorrectionTotalTaxableAmount {
            get {
                return this.correctionTotalTaxableAmountField;
            }
            set {
                this.correctionTotalTaxableAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalTaxableAmountSpecified {
            get {
                return this.correctionTotalTaxableAmountFieldSpecified;
            }
            set {
                this.correctionTotalTaxableAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// This is the last of the totals. Because order follows declaration, it is written just
        /// before the Tax-Summary wrapper.
        /// </summary>
        public decimal CorrectionTotalGrossAmount {
            get {
                return this.correctionTotalGrossAmountField;
            }
            set {
                this.correctionTotalGrossAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTotalGrossAmountSpecified {
            get {
                return this.correctionTotalGrossAmountFieldSpecified;
            }
            set {
                this.correctionTotalGrossAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// XmlArray gives the wrapper element the name Tax-Summary, and XmlArrayItem names each
        /// entry Tax-Summary-Line. Both names contain hyphens, so they cannot come from the
        /// property name and must stay as literals.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("Tax-Summary")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Tax-Summary-Line", IsNullable=false)]
        public TTaxSummaryLine[] TaxSummary {
            get {
                return this.taxSummaryField;
            }
            set {
                this.taxSummaryField = value;
            }
        }
    }
    
    /// <summary>
    /// Wrapper that puts a single PreviousLineCode element inside its own parent element. TLine
    /// uses it for the pre-change classification of a line.
    /// </summary>
    public class TPreviousLineClassification {
        
        private TLineCode previousLineCodeField;
        
        /// <summary>
        /// This is the only member of the class, so an instance with this property unset still
        /// produces the wrapper element whenever TLine.PreviousLineClassification is non-null.
        /// </summary>
        public TLineCode PreviousLineCode {
            get {
                return this.previousLineCodeField;
            }
            set {
                this.previousLineCodeField = value;
            }
        }
    }
    
    /// <summary>
    /// Same shape as TPreviousLineClassification, but its element is named LineCode. TLine uses it
    /// for the current classification of a line.
    /// </summary>
    public class TLineClassification {
        
        private TLineCode lineCodeField;
        
        public TLineCode LineCode {
            get {
                return this.lineCodeField;
            }
            set {
                this.lineCodeField = value;
            }
        }
    }
    
    /// <summary>
    /// One allowance entry on a line, written as an Allowance item inside a line's Allowances list.
    /// Percentage and OriginalAmount are optional through their flags, while AllowanceAmount has no
    /// flag.
    /// </summary>
    public class TAllowance {
        
        private decimal percentageField;

        private bool percentageFieldSpecified;
        
        /// <summary>
        /// No Specified partner, so this amount is always written, and an unset allowance shows up
        /// as 0 rather than being left out.
        /// </summary>
        private decimal allowanceAmountField;
        
        private decimal originalAmountField;

        private bool originalAmountFieldSpecified;
        
        /// <summary>
        /// Nothing computes AllowanceAmount from Percentage and OriginalAmount or the reverse. All
        /// three are stored independently, and any rate the caller assigns is kept.
        /// </summary>
        public decimal Percentage {
            get {
                return this.percentageField;
            }
            set {
                this.percentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentageSpecified {
            get {
                return this.percentageFieldSpecified;
            }
            set {
                this.percentageFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Always serialized whatever its value, unlike the two optional members around it.
        /// </summary>
        public decimal AllowanceAmount {
            get {
                return this.allowanceAmountField;
            }
            set {
                this.allowanceAmountField = value;
            }
        }
        
        /// <summary>
        /// Written only when OriginalAmountSpecified is true. After reading, a false flag means the
        /// element was absent, not that the amount was 0.
        /// </summary>
        public decimal OriginalAmount {
            get {
                return this.originalAmountField;
            }
            set {
                this.originalAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalAmountSpecified {
            get {
                return this.originalAmountFieldSpecified;
            }
            set {
                this.originalAmountFieldSpecified = value;
            }
        }
    }
    
    /// <summary>
    /// A typed reference: a ReferenceType value plus a free-text ReferenceNumber. TLine holds at
    /// most one of these.
    /// </summary>
    public class TTaxReference {
        
        private TTaxReferenceReferenceType referenceTypeField;
        
        private string referenceNumberField;
        
        /// <summary>
        /// This member has no Specified flag. If TTaxReferenceReferenceType is a value type, the
        /// element is always written, using its default value when it was never assigned.
        /// </summary>
        public TTaxReferenceReferenceType ReferenceType {
            get {
                return this.referenceTypeField;
            }
            set {
                this.referenceTypeField = value;
            }
        }
        
        /// <summary>
        /// Stored as text. Null leaves the element out, and no format is checked.
        /// </summary>
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
    }
    
    /// <summary>
    /// A code, unit and quantity attached to a line through TLine.MapInfo, with all three values
    /// kept as given.
    /// </summary>
    public class TMapInfo {
        
        private string mapItemCodeField;
        
        private string mapItemUnitField;
        
        private decimal mapItemQuantityField;
        
        public string MapItemCode {
            get {
                return this.mapItemCodeField;
            }
            set {
                this.mapItemCodeField = value;
            }
        }
        
        public string MapItemUnit {
            get {
                return this.mapItemUnitField;
            }
            set {
                this.mapItemUnitField = value;
            }
        }
        
        /// <summary>
        /// This quantity has no Specified flag, so it is always written, and a MapInfo that was
        /// created but never filled in emits 0.
        /// </summary>
        public decimal MapItemQuantity {
            get {
                return this.mapItemQuantityField;
            }
            set {
                this.mapItemQuantityField = value;
            }
        }
    }
    
    /// <summary>
    /// One line of the document, holding identifiers, quantities, prices, tax data and their
    /// previous counterparts, plus nested MapInfo, TaxReference, classifications, AddFields and
    /// Allowances. Every optional value-typed member has its own flag, and all nested objects and
    /// arrays start as null and are omitted until assigned.
    /// </summary>
    public class TLine {
        
        /// <summary>
        /// A string rather than an integer, so the serializer does not parse it and leading zeros
        /// or non-numeric text survive a round trip.
        /// </summary>
        private string lineNumberField;
        
        private string eANField;
        
        private string itemCodeField;
        
        private string itemDescriptionField;
        
        private string itemUnitField;
        
        /// <summary>
        /// Quantity and its flag work like the summary totals. A line read from XML without a
        /// Quantity element keeps 0 with QuantitySpecified false.
        /// </summary>
        private decimal quantityField;

        private bool quantityFieldSpecified;
        
        private decimal currencyRateField;

        private bool currencyRateFieldSpecified;
        
        /// <summary>
        /// Defaults to DateTime.MinValue. With no DataType on the property, it is written as a full
        /// xs:dateTime value, including the time, once TaxDateSpecified is true.
        /// </summary>
        private System.DateTime taxDateField;

        private bool taxDateFieldSpecified;
        
        private decimal previousQuantityField;

        private bool previousQuantityFieldSpecified;
        
        /// <summary>
        /// Null unless assigned. This makes the AddFields wrapper optional in the same way as the
        /// other arrays in this file.
        /// </summary>
        private TAddField[] addFieldsField;
        
        private TMapInfo mapInfoField;
        
        private string vehicleRegistrationNumberField;
        
        /// <summary>
        /// Stored as a signed byte, so the XML text must parse as an integer from -128 to 127 or
        /// deserialization fails. Its flag decides whether the element is written.
        /// </summary>
        private sbyte splitPaymentField;

        private bool splitPaymentFieldSpecified;
        
        private TTaxReference taxReferenceField;
        
        private decimal taxRateField;

        private bool taxRateFieldSpecified;
        
        private TTaxCategoryCode taxCategoryCodeField;

        private bool taxCategoryCodeFieldSpecified;
        
        private decimal unitNetPriceField;

        private bool unitNetPriceFieldSpecified;
        
        private decimal unitGrossPriceField;

        private bool unitGrossPriceFieldSpecified;
        
        private decimal taxAmountField;

        private bool taxAmountFieldSpecified;
        
        private decimal netAmountField;

        private bool netAmountFieldSpecified;
        
        private decimal grossAmountField;

        private bool grossAmountFieldSpecified;
        
        private decimal previousTaxRateField;

        private bool previousTaxRateFieldSpecified;
        
        private TTaxCategoryCode previousTaxCategoryCodeField;

        private bool previousTaxCategoryCodeFieldSpecified;
        
        private decimal previousUnitNetPriceField;

        private bool previousUnitNetPriceFieldSpecified;
        
        private decimal previousUnitGrossPriceField;

        private bool previousUnitGrossPriceFieldSpecified;
        
        private decimal previousTaxAmountField;

        private bool previousTaxAmountFieldSpecified;
        
        private decimal previousNetAmountField;

        private bool previousNetAmountFieldSpecified;
        
        private decimal previousGrossAmountField;

        private bool previousGrossAmountFieldSpecified;
        
        /// <summary>
        /// Both identifiers here are plain strings with no format or uniqueness check. Any
        /// comparison between ExternalUniqueId and ReferenceExternalUniqueId is left to callers.
        /// </summary>
        private string externalUniqueIdField;
        
        private string referenceExternalUniqueIdField;
        
        private TAllowance[] allowancesField;
        
        private TLineClassification lineClassificationField;
        
        private TPreviousLineClassification previousLineClassificationField;
        
        private string lineDescriptionField;
        
        private string seriesNumberField;
        
        /// <summary>
        /// Same DateTime pattern as taxDateField: the default is DateTime.MinValue, and the value
        /// is written only when ExpirationDateSpecified is true.
        /// </summary>
        private System.DateTime expirationDateField;

        private bool expirationDateFieldSpecified;
        
        /// <summary>
        /// Null omits the element, and an empty string writes an empty element. The two cases
        /// therefore read back differently.
        /// </summary>
        public string LineNumber {
            get {
                return this.lineNumberField;
            }
            set {
                this.lineNumberField = value;
            }
        }
        
        public string EAN {
            get {
                return this.eANField;
            }
            set {
                this.eANField = value;
            }
        }
        
        public string ItemCode {
            get {
                return this.itemCodeField;
            }
            set {
                this.itemCodeField = value;
            }
        }
        
        public string ItemDescription {
            get {
                return this.itemDescriptionField;
            }
            set {
                this.itemDescriptionField = value;
            }
        }
        
        public string ItemUnit {
            get {
                return this.itemUnitField;
            }
            set {
                this.itemUnitField = value;
            }
        }
        
        /// <summary>
        /// Any sign or scale is accepted. Nothing here relates Quantity to PreviousQuantity or to
        /// the amounts.
        /// </summary>
        public decimal Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        public decimal CurrencyRate {
            get {
                return this.currencyRateField;
            }
            set {
                this.currencyRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencyRateSpecified {
            get {
                return this.currencyRateFieldSpecified;
            }
            set {
                this.currencyRateFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Readers should check TaxDateSpecified first, because an absent element leaves the
        /// property at DateTime.MinValue.
        /// </summary>
        public System.DateTime TaxDate {
            get {
                return this.taxDateField;
            }
            set {
                this.taxDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxDateSpecified {
            get {
                return this.taxDateFieldSpecified;
            }
            set {
                this.taxDateFieldSpecified = value;
            }
        }
        
        public decimal PreviousQuantity {
            get {
                return this.previousQuantityField;
            }
            set {
                this.previousQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousQuantitySpecified {
            get {
                return this.previousQuantityFieldSpecified;
            }
            set {
                this.previousQuantityFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The wrapper element takes the property name AddFields and each entry is named AddField.
        /// As with TaxSummary, a null entry is not written with xsi:nil.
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
        /// A nested object with no flag. Null omits the element entirely, while any instance is
        /// written along with its always-present quantity.
        /// </summary>
        public TMapInfo MapInfo {
            get {
                return this.mapInfoField;
            }
            set {
                this.mapInfoField = value;
            }
        }
        
        public string VehicleRegistrationNumber {
            get {
                return this.vehicleRegistrationNumberField;
            }
            set {
                this.vehicleRegistrationNumberField = value;
            }
        }
        
        /// <summary>
        /// Written only when SplitPaymentSpecified is true, so 0 and an absent element can be told
        /// apart after reading.
        /// </summary>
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
        
        /// <summary>
        /// Null omits the element. When assigned, ReferenceType is written even if it was never
        /// set, because it has no flag.
        /// </summary>
        public TTaxReference TaxReference {
            get {
                return this.taxReferenceField;
            }
            set {
                this.taxReferenceField = value;
            }
        }
        
        public decimal TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxRateSpecified {
            get {
                return this.taxRateFieldSpecified;
            }
            set {
                this.taxRateFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Like the decimal pairs, this value is written only when TaxCategoryCodeSpecified is
        /// true. Assigning a code without setting the flag produces no element.
        /// </summary>
        public TTaxCategoryCode TaxCategoryCode {
            get {
                return this.taxCategoryCodeField;
            }
            set {
                this.taxCategoryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxCategoryCodeSpecified {
            get {
                return this.taxCategoryCodeFieldSpecified;
            }
            set {
                this.taxCategoryCodeFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The unit prices, TaxAmount, NetAmount and GrossAmount are stored separately and never
        /// derived from Quantity, TaxRate or each other. A change to one leaves the rest untouched.
        /// </summary>
        public decimal UnitNetPrice {
            get {
                return this.unitNetPriceField;
            }
            set {
                this.unitNetPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitNetPriceSpecified {
            get {
                return this.unitNetPriceFieldSpecified;
            }
            set {
                this.unitNetPriceFieldSpecified = value;
            }
        }
        
        public decimal UnitGrossPrice {
            get {
                return this.unitGrossPriceField;
            }
            set {
                this.unitGrossPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitGrossPriceSpecified {
            get {
                return this.unitGrossPriceFieldSpecified;
            }
            set {
                this.unitGrossPriceFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Written only with TaxAmountSpecified set, which lets a line carry net and gross amounts
        /// without a tax element.
        /// </summary>
        public decimal TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxAmountSpecified {
            get {
                return this.taxAmountFieldSpecified;
            }
            set {
                this.taxAmountFieldSpecified = value;
            }
        }
        
        public decimal NetAmount {
            get {
                return this.netAmountField;
            }
            set {
                this.netAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetAmountSpecified {
            get {
                return this.netAmountFieldSpecified;
            }
            set {
                this.netAmountFieldSpecified = value;
            }
        }
        
        public decimal GrossAmount {
            get {
                return this.grossAmountField;
            }
            set {
                this.grossAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrossAmountSpecified {
            get {
                return this.grossAmountFieldSpecified;
            }
            set {
                this.grossAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The previous members mirror the current rate, category, prices and amounts one for one,
        /// each with its own flag, so any subset of them can be present.
        /// </summary>
        public decimal PreviousTaxRate {
            get {
                return this.previousTaxRateField;
            }
            set {
                this.previousTaxRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxRateSpecified {
            get {
                return this.previousTaxRateFieldSpecified;
            }
            set {
                this.previousTaxRateFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Independent of TaxCategoryCode: each has its own value and flag, and setting one leaves
        /// the other unchanged.
        /// </summary>
        public TTaxCategoryCode PreviousTaxCategoryCode {
            get {
                return this.previousTaxCategoryCodeField;
            }
            set {
                this.previousTaxCategoryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxCategoryCodeSpecified {
            get {
                return this.previousTaxCategoryCodeFieldSpecified;
            }
            set {
                this.previousTaxCategoryCodeFieldSpecified = value;
            }
        }
        
        public decimal PreviousUnitNetPrice {
            get {
                return this.previousUnitNetPriceField;
            }
            set {
                this.previousUnitNetPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousUnitNetPriceSpecified {
            get {
                return this.previousUnitNetPriceFieldSpecified;
            }
            set {
                this.previousUnitNetPriceFieldSpecified = value;
            }
        }
        
        public decimal PreviousUnitGrossPrice {
            get {
                return this.previousUnitGrossPriceField;
            }
            set {
                this.previousUnitGrossPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousUnitGrossPriceSpecified {
            get {
                return this.previousUnitGrossPriceFieldSpecified;
            }
            set {
                this.previousUnitGrossPriceFieldSpecified = value;
            }
        }
        
        public decimal PreviousTaxAmount {
            get {
                return this.previousTaxAmountField;
            }
            set {
                this.previousTaxAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxAmountSpecified {
            get {
                return this.previousTaxAmountFieldSpecified;
            }
            set {
                this.previousTaxAmountFieldSpecified = value;
            }
        }
        
        public decimal PreviousNetAmount {
            get {
                return this.previousNetAmountField;
            }
            set {
                this.previousNetAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousNetAmountSpecified {
            get {
                return this.previousNetAmountFieldSpecified;
            }
            set {
                this.previousNetAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// This is the last previous amount. It is followed by string and object members, which
        /// have no flags because null already means absent.
        /// </summary>
        public decimal PreviousGrossAmount {
            get {
                return this.previousGrossAmountField;
            }
            set {
                this.previousGrossAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousGrossAmountSpecified {
            get {
                return this.previousGrossAmountFieldSpecified;
            }
            set {
                this.previousGrossAmountFieldSpecified = value;
            }
        }
        
        public string ExternalUniqueId {
            get {
                return this.externalUniqueIdField;
            }
            set {
                this.externalUniqueIdField = value;
            }
        }
        
        /// <summary>
        /// Plain text, kept as given, and never resolved against any other line's ExternalUniqueId
        /// here.
        /// </summary>
        public string ReferenceExternalUniqueId {
            get {
                return this.referenceExternalUniqueIdField;
            }
            set {
                this.referenceExternalUniqueIdField = value;
            }
        }
        
        /// <summary>
        /// Each TAllowance is written as an Allowance item inside an Allowances wrapper. A null
        /// array leaves the wrapper out, and an empty array writes it empty.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Allowance", IsNullable=false)]
        public TAllowance[] Allowances {
            get {
                return this.allowancesField;
            }
            set {
                this.allowancesField = value;
            }
        }
        
        /// <summary>
        /// A null value omits the LineClassification element, and assigning an empty instance still
        /// writes the wrapper element.
        /// </summary>
        public TLineClassification LineClassification {
            get {
                return this.lineClassificationField;
            }
            set {
                this.lineClassificationField = value;
            }
        }
        
        /// <summary>
        /// Separate from LineClassification. Both can be set at once, and neither is copied into
        /// the other.
        /// </summary>
        public TPreviousLineClassification PreviousLineClassification {
            get {
                return this.previousLineClassificationField;
            }
            set {
                this.previousLineClassificationField = value;
            }
        }
        
        public string LineDescription {
            get {
                return this.lineDescriptionField;
            }
            set {
                this.lineDescriptionField = value;
            }
        }
        
        public string SeriesNumber {
            get {
                return this.seriesNumberField;
            }
            set {
                this.seriesNumberField = value;
            }
        }
        
        /// <summary>
        /// The final line member. It is written last among the line's elements and only when
        /// ExpirationDateSpecified is true.
        /// </summary>
        public System.DateTime ExpirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpirationDateSpecified {
            get {
                return this.expirationDateFieldSpecified;
            }
            set {
                this.expirationDateFieldSpecified = value;
            }
        }
    }
    
    /// <summary>
    /// Vehicle details held entirely as strings, so none of them needs a flag. Null means the
    /// element is omitted, and no value is parsed or checked.
    /// </summary>
    public class TNewTransportMean {
        
        private string brandField;
        
        private string modelField;
        
        private string colorField;
        
        private string registrationNumberField;
        
        /// <summary>
        /// ProductionYear and VehicleMileage are strings rather than numbers, so text that is not
        /// numeric deserializes without error and is kept verbatim.
        /// </summary>
        private string productionYearField;
        
        private string vehicleMileageField;
        
        private string vINField;
        
        public string Brand {
            get {
                return this.brandField;
            }
            set {
                this.brandField = value;
            }
        }
        
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        public string RegistrationNumber {
            get {
                return this.registrationNumberField;
            }
            set {
                this.registrationNumberField = value;
            }
        }
        
        public string ProductionYear {
            get {
                return this.productionYearField;
            }
            set {
                this.productionYearField = value;
            }
        }
        
        public string VehicleMileage {
            get {
                return this.vehicleMileageField;
            }
            set {
                this.vehicleMileageField = value;
            }
        }
        
        /// <summary>
        /// The property is named VIN, so the element name is VIN as well. The backing field's
        /// casing has no effect on the XML.
        /// </summary>
        public string VIN {
            get {
                return this.vINField;
            }
            set {
                this.vINField = value;
            }
        }
    }
    
    /// <summary>
    /// A party and location block with an identifier, name, two address lines, structured address
    /// parts, country and point code and type. Only AutoAddress and Country are value-typed and
    /// flagged, and all the strings are optional by being null.
    /// </summary>
    public class TShipFrom {
        
        private string iLNField;
        
        private string nameField;
        
        private string address1Field;
        
        private string address2Field;
        
        /// <summary>
        /// A signed byte paired with a flag. Its meaning is not interpreted anywhere in this class,
        /// and any value from -128 to 127 is accepted.
        /// </summary>
        private sbyte autoAddressField;

        private bool autoAddressFieldSpecified;
        
        private string streetAndNumberField;
        
        private string cityNameField;
        
        private string postalCodeField;
        
        /// <summary>
        /// Country is held as a TKodKraju value and written only when CountrySpecified is true.
        /// After reading, a false flag means no Country element was present.
        /// </summary>
        private TKodKraju countryField;

        private bool countryFieldSpecified;
        
        private string pointCodeField;
        
        private string pointTypeField;
        
        /// <summary>
        /// The element name is ILN, taken from the property. The value is free text with no length
        /// or digit check.
        /// </summary>
        public string ILN {
            get {
                return this.iLNField;
            }
            set {
                this.iLNField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        /// <summary>
        /// Setting AutoAddress has no effect on the address strings. Nothing in this class fills or
        /// clears Address1, StreetAndNumber or the other parts from it.
        /// </summary>
        public sbyte AutoAddress {
            get {
                return this.autoAddressField;
            }
            set {
                this.autoAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoAddressSpecified {
            get {
                return this.autoAddressFieldSpecified;
            }
            set {
                this.autoAddressFieldSpecified = value;
            }
        }
        
        public string StreetAndNumber {
            get {
                return this.streetAndNumberField;
            }
            set {
                this.streetAndNumberField = value;
            }
        }
        
        public string CityName {
            get {
                return this.cityNameField;
            }
            set {
                this.cityNameField = value;
            }
        }
        
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        /// <summary>
        /// Assigning Country does not set CountrySpecified, so both must be set for the element to
        /// be written.
        /// </summary>
        public TKodKraju Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountrySpecified {
            get {
                return this.countryFieldSpecified;
            }
            set {
                this.countryFieldSpecified = value;
            }
        }
        
        public string PointCode {
            get {
                return this.pointCodeField;
            }
            set {
                this.pointCodeField = value;
            }
        }
        
        /// <summary>
        /// PointType is stored as text and not checked against PointCode. It is the last element
        /// written for a ship-from block.
        /// </summary>
        public string PointType {
            get {
                return this.pointTypeField;
            }
            set {
                this.pointTypeField = value;
            }
        }
    }
}

/*
 * One tax summary row held for XmlSerializer in three parallel groups of amounts, current,
 * Previous and Correction, the first two each with a rate and a category code, and every amount
 * present both plain and with a base suffix. Each member has its own Specified flag, so every
 * element in the row is optional and written only when its flag is true; the setters never raise a
 * flag and the serializer raises it on read. Nothing computes or checks one amount against
 * another, so the caller keeps rate, taxable, tax and gross values and the three groups in
 * agreement.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    
    public class TTaxSummaryLine {
        
        private decimal taxRateField;

        /// <summary>
        /// TaxRate is written only while this is true; a fresh instance has every flag false and
        /// therefore serializes to an element with no children.
        /// </summary>
        private bool taxRateFieldSpecified;
        
        /// <summary>
        /// TaxCategoryCode sits next to TaxRate with its own flag, so a row may carry either one,
        /// both or neither.
        /// </summary>
        private TTaxCategoryCode taxCategoryCodeField;

        private bool taxCategoryCodeFieldSpecified;

        /// <summary>
        /// The amounts with base in the name start here; they are separate fields from TaxAmount,
        /// TaxableAmount and GrossAmount, and no code derives one set from the other.
        /// </summary>
        private decimal taxAmountbaseField;

        private bool taxAmountbaseFieldSpecified;

        private decimal taxableAmountbaseField;

        private bool taxableAmountbaseFieldSpecified;

        private decimal grossAmountbaseField;

        private bool grossAmountbaseFieldSpecified;

        /// <summary>
        /// Plain amounts: if a caller sets TaxAmount = 23m but leaves TaxAmountSpecified false, no
        /// element is written, and reading that XML back yields TaxAmount 0 with the flag false.
        /// </summary>
        private decimal taxAmountField;

        private bool taxAmountFieldSpecified;

        private decimal taxableAmountField;

        private bool taxableAmountFieldSpecified;

        private decimal grossAmountField;

        private bool grossAmountFieldSpecified;

        /// <summary>
        /// The Previous group mirrors the current one, rate and category code included; each value
        /// is independent, so a row may carry previous amounts without current ones.
        /// </summary>
        private decimal previousTaxRateField;

        private bool previousTaxRateFieldSpecified;
        
        private TTaxCategoryCode previousTaxCategoryCodeField;

        private bool previousTaxCategoryCodeFieldSpecified;

        private decimal previousTaxAmountbaseField;

        private bool previousTaxAmountbaseFieldSpecified;

        private decimal previousTaxableAmountbaseField;

        private bool previousTaxableAmountbaseFieldSpecified;

        private decimal previousGrossAmountbaseField;

        private bool previousGrossAmountbaseFieldSpecified;

        private decimal previousTaxAmountField;

        private bool previousTaxAmountFieldSpecified;

        private decimal previousTaxableAmountField;

        private bool previousTaxableAmountFieldSpecified;

        private decimal previousGrossAmountField;

        private bool previousGrossAmountFieldSpecified;
        
        /// <summary>
        /// The Correction group has no rate or category code, only six amounts stored as given, so
        /// TaxAmount 23 and PreviousTaxAmount 20 do not make CorrectionTaxAmount 3 unless the
        /// caller assigns it.
        /// </summary>
        private decimal correctionTaxAmountbaseField;

        private bool correctionTaxAmountbaseFieldSpecified;

        private decimal correctionTaxableAmountbaseField;

        private bool correctionTaxableAmountbaseFieldSpecified;

        private decimal correctionGrossAmountbaseField;

        private bool correctionGrossAmountbaseFieldSpecified;

        private decimal correctionTaxAmountField;

        private bool correctionTaxAmountFieldSpecified;

        private decimal correctionTaxableAmountField;

        private bool correctionTaxableAmountFieldSpecified;

        private decimal correctionGrossAmountField;

        private bool correctionGrossAmountFieldSpecified;
        
        /// <summary>
        /// Decimal values are written in invariant form and keep their scale, so 23.00m appears as
        /// 23.00 and 23m as 23.
        /// </summary>
        public decimal TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps TaxRateSpecified out of the XML; XmlSerializer matches it to TaxRate by
        /// name, so renaming either side breaks the pairing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxRateSpecified {
            get {
                return this.taxRateFieldSpecified;
            }
            set {
                this.taxRateFieldSpecified = value;
            }
        }
        
        public TTaxCategoryCode TaxCategoryCode {
            get {
                return this.taxCategoryCodeField;
            }
            set {
                this.taxCategoryCodeField = value;
            }
        }

        /// <summary>
        /// Read back as true only when the XML contains TaxCategoryCode; otherwise the code keeps
        /// its type's default value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxCategoryCodeSpecified {
            get {
                return this.taxCategoryCodeFieldSpecified;
            }
            set {
                this.taxCategoryCodeFieldSpecified = value;
            }
        }

        public decimal TaxAmountbase {
            get {
                return this.taxAmountbaseField;
            }
            set {
                this.taxAmountbaseField = value;
            }
        }

        /// <summary>
        /// Each base amount has its own flag, so TaxAmountbase may be written while
        /// TaxableAmountbase and GrossAmountbase are left out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxAmountbaseSpecified {
            get {
                return this.taxAmountbaseFieldSpecified;
            }
            set {
                this.taxAmountbaseFieldSpecified = value;
            }
        }

        public decimal TaxableAmountbase {
            get {
                return this.taxableAmountbaseField;
            }
            set {
                this.taxableAmountbaseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxableAmountbaseSpecified {
            get {
                return this.taxableAmountbaseFieldSpecified;
            }
            set {
                this.taxableAmountbaseFieldSpecified = value;
            }
        }

        public decimal GrossAmountbase {
            get {
                return this.grossAmountbaseField;
            }
            set {
                this.grossAmountbaseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrossAmountbaseSpecified {
            get {
                return this.grossAmountbaseFieldSpecified;
            }
            set {
                this.grossAmountbaseFieldSpecified = value;
            }
        }

        public decimal TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }

        /// <summary>
        /// Also true after reading a TaxAmount element with value 0, so a zero tax amount is kept
        /// apart from a missing one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxAmountSpecified {
            get {
                return this.taxAmountFieldSpecified;
            }
            set {
                this.taxAmountFieldSpecified = value;
            }
        }

        public decimal TaxableAmount {
            get {
                return this.taxableAmountField;
            }
            set {
                this.taxableAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxableAmountSpecified {
            get {
                return this.taxableAmountFieldSpecified;
            }
            set {
                this.taxableAmountFieldSpecified = value;
            }
        }

        /// <summary>
        /// GrossAmount is not computed from TaxableAmount plus TaxAmount; whatever is assigned is
        /// written.
        /// </summary>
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

        public decimal PreviousTaxRate {
            get {
                return this.previousTaxRateField;
            }
            set {
                this.previousTaxRateField = value;
            }
        }

        /// <summary>
        /// PreviousTaxRate has its own flag, separate from TaxRateSpecified, so old and new rates
        /// can be emitted independently.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxRateSpecified {
            get {
                return this.previousTaxRateFieldSpecified;
            }
            set {
                this.previousTaxRateFieldSpecified = value;
            }
        }
        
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

        /// <summary>
        /// The previous base amounts follow the same pattern as the current ones, one value and one
        /// flag each, with no link between them.
        /// </summary>
        public decimal PreviousTaxAmountbase {
            get {
                return this.previousTaxAmountbaseField;
            }
            set {
                this.previousTaxAmountbaseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxAmountbaseSpecified {
            get {
                return this.previousTaxAmountbaseFieldSpecified;
            }
            set {
                this.previousTaxAmountbaseFieldSpecified = value;
            }
        }

        public decimal PreviousTaxableAmountbase {
            get {
                return this.previousTaxableAmountbaseField;
            }
            set {
                this.previousTaxableAmountbaseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxableAmountbaseSpecified {
            get {
                return this.previousTaxableAmountbaseFieldSpecified;
            }
            set {
                this.previousTaxableAmountbaseFieldSpecified = value;
            }
        }

        public decimal PreviousGrossAmountbase {
            get {
                return this.previousGrossAmountbaseField;
            }
            set {
                this.previousGrossAmountbaseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousGrossAmountbaseSpecified {
            get {
                return this.previousGrossAmountbaseFieldSpecified;
            }
            set {
                this.previousGrossAmountbaseFieldSpecified = value;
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

        /// <summary>
        /// Pairs with PreviousTaxAmount; with the flag true and the value never assigned, the
        /// element is written as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxAmountSpecified {
            get {
                return this.previousTaxAmountFieldSpecified;
            }
            set {
                this.previousTaxAmountFieldSpecified = value;
            }
        }

        public decimal PreviousTaxableAmount {
            get {
                return this.previousTaxableAmountField;
            }
            set {
                this.previousTaxableAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousTaxableAmountSpecified {
            get {
                return this.previousTaxableAmountFieldSpecified;
            }
            set {
                this.previousTaxableAmountFieldSpecified = value;
            }
        }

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
        
        public decimal CorrectionTaxAmountbase {
            get {
                return this.correctionTaxAmountbaseField;
            }
            set {
                this.correctionTaxAmountbaseField = value;
            }
        }

        /// <summary>
        /// Correction amounts are plain decimals with no restriction on sign or range here, and the
        /// value is written as assigned once this flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTaxAmountbaseSpecified {
            get {
                return this.correctionTaxAmountbaseFieldSpecified;
            }
            set {
                this.correctionTaxAmountbaseFieldSpecified = value;
            }
        }

        public decimal CorrectionTaxableAmountbase {
            get {
                return this.correctionTaxableAmountbaseField;
            }
            set {
                this.correctionTaxableAmountbaseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTaxableAmountbaseSpecified {
            get {
                return this.correctionTaxableAmountbaseFieldSpecified;
            }
            set {
                this.correctionTaxableAmountbaseFieldSpecified = value;
            }
        }

        public decimal CorrectionGrossAmountbase {
            get {
                return this.correctionGrossAmountbaseField;
            }
            set {
                this.correctionGrossAmountbaseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionGrossAmountbaseSpecified {
            get {
                return this.correctionGrossAmountbaseFieldSpecified;
            }
            set {
                this.correctionGrossAmountbaseFieldSpecified = value;
            }
        }

        /// <summary>
        /// CorrectionTaxAmount carries its own flag; setting only the base correction amounts
        /// leaves it out of the XML.
        /// </summary>
        public decimal CorrectionTaxAmount {
            get {
                return this.correctionTaxAmountField;
            }
            set {
                this.correctionTaxAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTaxAmountSpecified {
            get {
                return this.correctionTaxAmountFieldSpecified;
            }
            set {
                this.correctionTaxAmountFieldSpecified = value;
            }
        }

        public decimal CorrectionTaxableAmount {
            get {
                return this.correctionTaxableAmountField;
            }
            set {
                this.correctionTaxableAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionTaxableAmountSpecified {
            get {
                return this.correctionTaxableAmountFieldSpecified;
            }
            set {
                this.correctionTaxableAmountFieldSpecified = value;
            }
        }

        public decimal CorrectionGrossAmount {
            get {
                return this.correctionGrossAmountField;
            }
            set {
                this.correctionGrossAmountField = value;
            }
        }

        /// <summary>
        /// Last flag of the row; like every other flag here it defaults to false, so
        /// CorrectionGrossAmount is omitted until a caller or the deserializer sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionGrossAmountSpecified {
            get {
                return this.correctionGrossAmountFieldSpecified;
            }
            set {
                this.correctionGrossAmountFieldSpecified = value;
            }
        }
    }
}

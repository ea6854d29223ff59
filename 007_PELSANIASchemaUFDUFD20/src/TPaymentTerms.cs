/*
 * Describes one payment term: how and when to pay, whether and when it was paid, an optional
 * partial payment, an alternative method, bank accounts and a gross amount. Every DateTime, sbyte
 * and decimal member here has an XmlIgnore Specified flag. XmlSerializer checks that flag before
 * writing the member and sets it to true when reading one, so each optional date, flag or amount
 * needs both its value and its flag set by hand. Reference members, such as the strings, the
 * accounts and SAccount, are omitted simply by being null.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TPaymentTerms
    {

        /// <summary>
        /// PaymentMeans uses the TPaymentsMeans type and is written only while
        /// paymentMeansFieldSpecified is true.
        /// </summary>
        private TPaymentsMeans paymentMeansField;

        private bool paymentMeansFieldSpecified;

        /// <summary>
        /// The default is DateTime.MinValue. For example, setting PaymentDate to a due date while
        /// PaymentDateSpecified stays false serializes with no PaymentDate element, so setting the
        /// date alone has no visible effect.
        /// </summary>
        private System.DateTime paymentDateField;

        private bool paymentDateFieldSpecified;

        /// <summary>
        /// PaymentDescription is free text with no flag; null omits it.
        /// </summary>
        private string paymentDescriptionField;

        /// <summary>
        /// Paid is an sbyte from -128 to 127 and is written only while paidFieldSpecified is true,
        /// so 0 with the flag writes 0 and 0 without it writes nothing.
        /// </summary>
        private sbyte paidField;

        private bool paidFieldSpecified;

        /// <summary>
        /// PaidDate is independent of Paid: setting one flag does not set the other, so each needs
        /// its own Specified flag.
        /// </summary>
        private System.DateTime paidDateField;

        private bool paidDateFieldSpecified;

        /// <summary>
        /// PartialPayment, PartialPaymentValue and PartialPaymentDate each have their own flag, and
        /// the class does not tie them together, so a caller can emit any subset of the three.
        /// </summary>
        private sbyte partialPaymentField;

        private bool partialPaymentFieldSpecified;

        /// <summary>
        /// A decimal keeps exact base-10 amounts such as 123.45 without binary rounding; with the
        /// flag false the value is dropped from the output, even when it is non-zero.
        /// </summary>
        private decimal partialPaymentValueField;

        private bool partialPaymentValueFieldSpecified;

        private System.DateTime partialPaymentDateField;

        private bool partialPaymentDateFieldSpecified;

        /// <summary>
        /// PaymentOther goes with the free-text PaymentOtherDescription, which has no flag and is
        /// omitted only when null.
        /// </summary>
        private sbyte paymentOtherField;

        private bool paymentOtherFieldSpecified;

        private string paymentOtherDescriptionField;

        /// <summary>
        /// BankAccount and FactorBankAccount share the TBankAccount type, so one account object can
        /// be assigned to both and is then written twice.
        /// </summary>
        private TBankAccount bankAccountField;

        private TBankAccount factorBankAccountField;

        /// <summary>
        /// SAccount pairs a Term string with an Amount decimal, and the element is left out when
        /// this is null.
        /// </summary>
        private TSAccount sAccountField;

        /// <summary>
        /// GrossAmount defaults to 0 and is written only when grossAmountFieldSpecified is true;
        /// after reading, a present element leaves the flag true, so serializing again keeps it.
        /// </summary>
        private decimal grossAmountField;

        /// <summary>
        /// Like every flag here, it starts false on a new instance, so a newly built term writes
        /// none of its value-type members until their flags are set.
        /// </summary>
        private bool grossAmountFieldSpecified;

        /// <remarks/>
        public TPaymentsMeans PaymentMeans
        {
            get
            {
                return this.paymentMeansField;
            }
            set
            {
                this.paymentMeansField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentMeansSpecified
        {
            get
            {
                return this.paymentMeansFieldSpecified;
            }
            set
            {
                this.paymentMeansFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime PaymentDate
        {
            get
            {
                return this.paymentDateField;
            }
            set
            {
                this.paymentDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentDateSpecified
        {
            get
            {
                return this.paymentDateFieldSpecified;
            }
            set
            {
                this.paymentDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string PaymentDescription
        {
            get
            {
                return this.paymentDescriptionField;
            }
            set
            {
                this.paymentDescriptionField = value;
            }
        }

        /// <remarks/>
        public sbyte Paid
        {
            get
            {
                return this.paidField;
            }
            set
            {
                this.paidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaidSpecified
        {
            get
            {
                return this.paidFieldSpecified;
            }
            set
            {
                this.paidFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime PaidDate
        {
            get
            {
                return this.paidDateField;
            }
            set
            {
                this.paidDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaidDateSpecified
        {
            get
            {
                return this.paidDateFieldSpecified;
            }
            set
            {
                this.paidDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public sbyte PartialPayment
        {
            get
            {
                return this.partialPaymentField;
            }
            set
            {
                this.partialPaymentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartialPaymentSpecified
        {
            get
            {
                return this.partialPaymentFieldSpecified;
            }
            set
            {
                this.partialPaymentFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal PartialPaymentValue
        {
            get
            {
                return this.partialPaymentValueField;
            }
            set
            {
                this.partialPaymentValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartialPaymentValueSpecified
        {
            get
            {
                return this.partialPaymentValueFieldSpecified;
            }
            set
            {
                this.partialPaymentValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime PartialPaymentDate
        {
            get
            {
                return this.partialPaymentDateField;
            }
            set
            {
                this.partialPaymentDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartialPaymentDateSpecified
        {
            get
            {
                return this.partialPaymentDateFieldSpecified;
            }
            set
            {
                this.partialPaymentDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public sbyte PaymentOther
        {
            get
            {
                return this.paymentOtherField;
            }
            set
            {
                this.paymentOtherField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentOtherSpecified
        {
            get
            {
                return this.paymentOtherFieldSpecified;
            }
            set
            {
                this.paymentOtherFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string PaymentOtherDescription
        {
            get
            {
                return this.paymentOtherDescriptionField;
            }
            set
            {
                this.paymentOtherDescriptionField = value;
            }
        }

        /// <remarks/>
        public TBankAccount BankAccount
        {
            get
            {
                return this.bankAccountField;
            }
            set
            {
                this.bankAccountField = value;
            }
        }

        /// <remarks/>
        public TBankAccount FactorBankAccount
        {
            get
            {
                return this.factorBankAccountField;
            }
            set
            {
                this.factorBankAccountField = value;
            }
        }

        /// <remarks/>
        public TSAccount SAccount
        {
            get
            {
                return this.sAccountField;
            }
            set
            {
                this.sAccountField = value;
            }
        }

        /// <remarks/>
        public decimal GrossAmount
        {
            get
            {
                return this.grossAmountField;
            }
            set
            {
                this.grossAmountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrossAmountSpecified
        {
            get
            {
                return this.grossAmountFieldSpecified;
            }
            set
            {
                this.grossAmountFieldSpecified = value;
            }
        }
    }

}

/*
 * Identifies one referenced document by number, date, KSeF-named numbers, a correction reason, two
 * NoKSeF strings, a correction period and a corrected number. ReferenceDate and CorrectionPeriod
 * are DateTime values written only while their XmlIgnore Specified flags are true, and
 * XmlSerializer sets those flags when it reads the matching elements. String members are left out
 * when null. TMultiReference holds these as an array.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TReference
    {

        private string referenceNumberField;

        /// <summary>
        /// Defaults to DateTime.MinValue. For example, a reference built with ReferenceNumber and
        /// ReferenceDate set but with the flag left false serializes without the date.
        /// </summary>
        private System.DateTime referenceDateField;

        private bool referenceDateFieldSpecified;

        /// <summary>
        /// ReferenceKSeFNumber is a string independent of ReferenceNumber, and the class requires
        /// neither one nor both.
        /// </summary>
        private string referenceKSeFNumberField;

        private string correctionReasonField;

        /// <summary>
        /// NoKSeF and NoKSeFN are two distinct strings; each is written as given, or omitted when
        /// null.
        /// </summary>
        private string noKSeFField;

        private string noKSeFNField;

        /// <summary>
        /// CorrectionPeriod is a full DateTime, so any time-of-day part is kept and written with it
        /// while correctionPeriodFieldSpecified is true.
        /// </summary>
        private System.DateTime correctionPeriodField;

        private bool correctionPeriodFieldSpecified;

        /// <summary>
        /// CorrectedInvoiceCorrectNo has no Specified flag, so null is the only way to leave it
        /// out.
        /// </summary>
        private string correctedInvoiceCorrectNoField;

        /// <remarks/>
        public string ReferenceNumber
        {
            get
            {
                return this.referenceNumberField;
            }
            set
            {
                this.referenceNumberField = value;
            }
        }

        /// <remarks/>
        public System.DateTime ReferenceDate
        {
            get
            {
                return this.referenceDateField;
            }
            set
            {
                this.referenceDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceDateSpecified
        {
            get
            {
                return this.referenceDateFieldSpecified;
            }
            set
            {
                this.referenceDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string ReferenceKSeFNumber
        {
            get
            {
                return this.referenceKSeFNumberField;
            }
            set
            {
                this.referenceKSeFNumberField = value;
            }
        }

        /// <remarks/>
        public string CorrectionReason
        {
            get
            {
                return this.correctionReasonField;
            }
            set
            {
                this.correctionReasonField = value;
            }
        }

        /// <remarks/>
        public string NoKSeF
        {
            get
            {
                return this.noKSeFField;
            }
            set
            {
                this.noKSeFField = value;
            }
        }

        /// <remarks/>
        public string NoKSeFN
        {
            get
            {
                return this.noKSeFNField;
            }
            set
            {
                this.noKSeFNField = value;
            }
        }

        /// <remarks/>
        public System.DateTime CorrectionPeriod
        {
            get
            {
                return this.correctionPeriodField;
            }
            set
            {
                this.correctionPeriodField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrectionPeriodSpecified
        {
            get
            {
                return this.correctionPeriodFieldSpecified;
            }
            set
            {
                this.correctionPeriodFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string CorrectedInvoiceCorrectNo
        {
            get
            {
                return this.correctedInvoiceCorrectNoField;
            }
            set
            {
                this.correctedInvoiceCorrectNoField = value;
            }
        }
    }

}

/*
 * Describes the seller: two account strings, identifiers, name and address, the optional
 * AutoAddress and Country values and a nested TContactInformation. It differs from the other party
 * types by having AccountNumber, TaxAccountNumber and ContactInformation, and it has no
 * InternalId. XmlSerializer omits null strings and a null ContactInformation, and writes
 * AutoAddress and Country only while their Specified flags are true, setting those flags on
 * reading when the elements appear.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TPartiesSeller
    {

        /// <summary>
        /// AccountNumber and TaxAccountNumber are plain strings, independent of the TBankAccount
        /// entries held in TPaymentTerms; nothing here links or copies them.
        /// </summary>
        private string accountNumberField;

        private string taxAccountNumberField;

        /// <summary>
        /// ILN and TaxID are stored as text, so no length or checksum rule applies here.
        /// </summary>
        private string iLNField;

        private string taxIDField;

        private string nameField;

        /// <summary>
        /// Address1 and Address2 are free lines kept beside StreetAndNumber, CityName and
        /// PostalCode; the class stores both forms without deriving one from the other.
        /// </summary>
        private string address1Field;

        private string address2Field;

        /// <summary>
        /// The sbyte range is -128 to 127, and the default of 0 is written only if
        /// autoAddressFieldSpecified is true.
        /// </summary>
        private sbyte autoAddressField;

        /// <summary>
        /// Starts false. For example, AutoAddress = 1 with this flag left false gives output with
        /// no AutoAddress element, while after deserializing a document that has the element the
        /// flag reads true.
        /// </summary>
        private bool autoAddressFieldSpecified;

        private string streetAndNumberField;

        private string cityNameField;

        private string postalCodeField;

        private TKodKraju countryField;

        /// <summary>
        /// Country follows the same pattern: clearing this flag keeps the TKodKraju value in memory
        /// but removes the element from the next output.
        /// </summary>
        private bool countryFieldSpecified;

        /// <summary>
        /// ContactInformation is a reference: null writes no contact element, while a non-null
        /// instance whose two strings are both null writes an empty one.
        /// </summary>
        private TContactInformation contactInformationField;

        /// <remarks/>
        public string AccountNumber
        {
            get
            {
                return this.accountNumberField;
            }
            set
            {
                this.accountNumberField = value;
            }
        }

        /// <remarks/>
        public string TaxAccountNumber
        {
            get
            {
                return this.taxAccountNumberField;
            }
            set
            {
                this.taxAccountNumberField = value;
            }
        }

        /// <remarks/>
        public string ILN
        {
            get
            {
                return this.iLNField;
            }
            set
            {
                this.iLNField = value;
            }
        }

        /// <remarks/>
        public string TaxID
        {
            get
            {
                return this.taxIDField;
            }
            set
            {
                this.taxIDField = value;
            }
        }

        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string Address1
        {
            get
            {
                return this.address1Field;
            }
            set
            {
                this.address1Field = value;
            }
        }

        /// <remarks/>
        public string Address2
        {
            get
            {
                return this.address2Field;
            }
            set
            {
                this.address2Field = value;
            }
        }

        /// <remarks/>
        public sbyte AutoAddress
        {
            get
            {
                return this.autoAddressField;
            }
            set
            {
                this.autoAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoAddressSpecified
        {
            get
            {
                return this.autoAddressFieldSpecified;
            }
            set
            {
                this.autoAddressFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string StreetAndNumber
        {
            get
            {
                return this.streetAndNumberField;
            }
            set
            {
                this.streetAndNumberField = value;
            }
        }

        /// <remarks/>
        public string CityName
        {
            get
            {
                return this.cityNameField;
            }
            set
            {
                this.cityNameField = value;
            }
        }

        /// <remarks/>
        public string PostalCode
        {
            get
            {
                return this.postalCodeField;
            }
            set
            {
                this.postalCodeField = value;
            }
        }

        /// <remarks/>
        public TKodKraju Country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountrySpecified
        {
            get
            {
                return this.countryFieldSpecified;
            }
            set
            {
                this.countryFieldSpecified = value;
            }
        }

        /// <remarks/>
        public TContactInformation ContactInformation
        {
            get
            {
                return this.contactInformationField;
            }
            set
            {
                this.contactInformationField = value;
            }
        }
    }

}

/*
 * Describes the invoicee with the same members as TPartiesFaktor and TPartiesPayer, but as a
 * separate type, so an instance of one cannot stand in for another and values move member by
 * member. Strings are omitted when null. AutoAddress and Country follow the Specified pattern:
 * they are written only while their XmlIgnore flags are true, and XmlSerializer sets those flags
 * to true when it reads the elements.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TPartiesInvoicee
    {

        /// <summary>
        /// ILN and TaxID are kept as text, so this class enforces no digit count or checksum.
        /// </summary>
        private string iLNField;

        private string taxIDField;

        private string nameField;

        /// <summary>
        /// Address1 and Address2 are free lines, independent of the structured street, city and
        /// postal code members.
        /// </summary>
        private string address1Field;

        private string address2Field;

        /// <summary>
        /// An sbyte that defaults to 0. For example, AutoAddress = 1 with AutoAddressSpecified
        /// still false serializes with no AutoAddress element at all.
        /// </summary>
        private sbyte autoAddressField;

        /// <summary>
        /// Set this to true together with AutoAddress for the value to appear; the deserializer
        /// sets it whenever the element exists in the input.
        /// </summary>
        private bool autoAddressFieldSpecified;

        private string streetAndNumberField;

        private string cityNameField;

        private string postalCodeField;

        /// <summary>
        /// Country is a TKodKraju paired with countryFieldSpecified; the stored value stays in
        /// memory while the flag is false but is not written.
        /// </summary>
        private TKodKraju countryField;

        private bool countryFieldSpecified;

        /// <summary>
        /// InternalId has no Specified flag, so only null keeps it out of the output.
        /// </summary>
        private string internalIdField;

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
        public string InternalId
        {
            get
            {
                return this.internalIdField;
            }
            set
            {
                this.internalIdField = value;
            }
        }
    }

}

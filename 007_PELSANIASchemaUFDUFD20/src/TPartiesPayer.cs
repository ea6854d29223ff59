/*
 * Holds the payer's identifiers, name and address, matches TPartiesInvoicee and TPartiesFaktor
 * member for member, and is referenced once from TParties.Payer. Null strings are left out.
 * AutoAddress and Country are written only while AutoAddressSpecified and CountrySpecified are
 * true, and XmlSerializer sets those flags when it reads the matching elements. Copying a payer
 * from another party type has to carry both each value and its flag.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TPartiesPayer
    {

        /// <summary>
        /// ILN is text, and its length and digits are not checked.
        /// </summary>
        private string iLNField;

        /// <summary>
        /// TaxID is stored as given; formatting such as dashes or spaces is neither added nor
        /// removed here.
        /// </summary>
        private string taxIDField;

        private string nameField;

        private string address1Field;

        private string address2Field;

        /// <summary>
        /// The range is -128 to 127. Because an sbyte cannot be null, AutoAddressSpecified is what
        /// marks it absent: 0 with the flag true writes 0, and 0 with the flag false writes
        /// nothing.
        /// </summary>
        private sbyte autoAddressField;

        private bool autoAddressFieldSpecified;

        /// <summary>
        /// StreetAndNumber, CityName and PostalCode carry a structured address stored beside
        /// Address1 and Address2, with no link between the two forms.
        /// </summary>
        private string streetAndNumberField;

        private string cityNameField;

        private string postalCodeField;

        /// <summary>
        /// Country is a TKodKraju that reaches the XML only when countryFieldSpecified is true, so
        /// set both when building a payer by hand.
        /// </summary>
        private TKodKraju countryField;

        private bool countryFieldSpecified;

        /// <summary>
        /// InternalId is an extra string that TPartiesBuyer does not have; null omits it.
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

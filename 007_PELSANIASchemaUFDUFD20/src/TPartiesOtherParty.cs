/*
 * Describes an additional party as get/set properties that XmlSerializer reads and writes. The
 * party's identifiers are ILN, tax ID, EORI number and internal ID, alongside a name, an address
 * and role data. The address block matches TDeliveryPoint's, with tax, role, share and EORI
 * members added. No property checks its input. Role, OtherRole, RoleDescription and Share are free
 * strings. AutoAddress and Country depend on companion Specified flags, so both the value and its
 * flag must be set for the value to be written.
 */
using System.Xml.Serialization;

namespace PELSANIA.Schema.UFD.UFD_2_0
{
  public class TPartiesOtherParty
{
    private string iLNField;
    private string taxIDField;
    private string nameField;
    private string address1Field;
    private string address2Field;
    /// <summary>
    /// An sbyte defaulting to 0, so whether it is present is carried by autoAddressFieldSpecified
    /// and not by the value.
    /// </summary>
    private sbyte autoAddressField;
    private bool autoAddressFieldSpecified;
    private string streetAndNumberField;
    private string cityNameField;
    private string postalCodeField;
    private TKodKraju countryField;
    private bool countryFieldSpecified;
    private string internalIdField;
    private string roleField;
    private string otherRoleField;
    private string roleDescriptionField;
    /// <summary>
    /// Kept as a string, so no numeric format or range is checked here, and whatever is assigned
    /// goes into the XML as given.
    /// </summary>
    private string shareField;
    private string eORINumberField;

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

    /// <summary>
    /// Assigning a value leaves AutoAddressSpecified unchanged, so set both to have the element
    /// written.
    /// </summary>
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

    /// <summary>
    /// XmlSerializer reads this as AutoAddress's presence switch and sets it when reading.
    /// XmlIgnore keeps the flag out of the XML.
    /// </summary>
    [XmlIgnore]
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

    /// <summary>
    /// When false, Country is skipped on output. After deserialization it tells whether the input
    /// carried a country or the field holds only its default.
    /// </summary>
    [XmlIgnore]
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

    public string Role
    {
        get
        {
            return this.roleField;
        }
        set
        {
            this.roleField = value;
        }
    }

    /// <summary>
    /// Stands apart from Role, and nothing here enforces any link between Role, OtherRole and
    /// RoleDescription.
    /// </summary>
    public string OtherRole
    {
        get
        {
            return this.otherRoleField;
        }
        set
        {
            this.otherRoleField = value;
        }
    }

    public string RoleDescription
    {
        get
        {
            return this.roleDescriptionField;
        }
        set
        {
            this.roleDescriptionField = value;
        }
    }

    public string Share
    {
        get
        {
            return this.shareField;
        }
        set
        {
            this.shareField = value;
        }
    }

    public string EORINumber
    {
        get
        {
            return this.eORINumberField;
        }
        set
        {
            this.eORINumberField = value;
        }
    }
}
}

/*
 * Holds a delivery point's identifiers, name, address lines and country as plain get/set
 * properties that XmlSerializer reads and writes, and no property checks or changes its value.
 * AutoAddress and Country each pair with an XmlIgnore'd boolean flag that the serializer reads to
 * decide whether that value is written at all. Callers must therefore set the flag along with the
 * value.
 */
using System.Xml.Serialization;

namespace PELSANIA.Schema.UFD.UFD_2_0
{
  public class TDeliveryPoint
{
    private string iLNField;
    private string nameField;
    private string address1Field;
    private string address2Field;
    /// <summary>
    /// Defaults to 0. An sbyte cannot be null, so without autoAddressFieldSpecified a 0 here cannot
    /// be told apart from a value that was never given.
    /// </summary>
    private sbyte autoAddressField;
    /// <summary>
    /// Starts false, so a new instance leaves AutoAddress out when serialized, even after
    /// AutoAddress has been assigned.
    /// </summary>
    private bool autoAddressFieldSpecified;
    private string streetAndNumberField;
    private string cityNameField;
    private string postalCodeField;
    private TKodKraju countryField;
    private bool countryFieldSpecified;
    private string pointCodeField;
    private string pointTypeField;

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
    /// Setting this does not set AutoAddressSpecified. For example, assigning 1 alone still
    /// produces output with no AutoAddress.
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
    /// XmlSerializer treats a bool named &lt;Member&gt;Specified as the presence switch for that
    /// member and sets it true when it reads the element in. XmlIgnore keeps the flag itself out of
    /// the XML.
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
    /// Works the same way for Country: while this is false, Country is dropped from the output
    /// whatever its value.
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

    public string PointCode
    {
        get
        {
            return this.pointCodeField;
        }
        set
        {
            this.pointCodeField = value;
        }
    }

    public string PointType
    {
        get
        {
            return this.pointTypeField;
        }
        set
        {
            this.pointTypeField = value;
        }
    }
}
}

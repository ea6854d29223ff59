namespace PELSANIA.Schema.MF.KSeF.FA.FA_2_v1_0E {

// Choice identifiers of the choices whose elements share one type (XmlSerializer needs them to tell the elements apart).
public partial class FakturaFAPlatnosc {
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType9[] Items1ElementName { get; set; }
}

public partial class FakturaFAWarunkiTransakcjiTransport {
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType10[] ItemsElementName { get; set; }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType11[] Items1ElementName { get; set; }
}
}

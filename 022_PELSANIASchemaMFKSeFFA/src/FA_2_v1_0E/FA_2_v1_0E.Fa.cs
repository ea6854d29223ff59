using System.Xml.Serialization;

namespace PELSANIA.Schema.MF.KSeF.FA.FA_2_v1_0E {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAAdnotacjeZwolnienie {
    
    private object[] itemsField;
    
    private ItemsChoiceType2[] itemsElementNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("P_19", typeof(sbyte))]
    [System.Xml.Serialization.XmlElementAttribute("P_19A", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("P_19B", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("P_19C", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("P_19N", typeof(sbyte))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", IsNullable=false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType2[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAAdnotacjeNoweSrodkiTransportu {
    
    private object[] itemsField;
    
    private ItemsChoiceType4[] itemsElementNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NST", typeof(FakturaFAAdnotacjeNoweSrodkiTransportuNowySrodekTransportu))]
    [System.Xml.Serialization.XmlElementAttribute("P_22N", typeof(sbyte))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", IsNullable=false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType4[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAAdnotacjeNoweSrodkiTransportuNowySrodekTransportu {
    
    private System.DateTime p_22AField;
    
    private string p_NrWierszaNSTField;
    
    private string p_22BMKField;
    
    private string p_22BMDField;
    
    private string p_22BKField;
    
    private string p_22BNRField;
    
    private string p_22BRPField;
    
    private string[] itemsField;
    
    private ItemsChoiceType3[] itemsElementNameField;
    
    /// <remarks/>
    public System.DateTime P_22A {
        get {
            return this.p_22AField;
        }
        set {
            this.p_22AField = value;
        }
    }
    
    /// <remarks/>
    public string P_NrWierszaNST {
        get {
            return this.p_NrWierszaNSTField;
        }
        set {
            this.p_NrWierszaNSTField = value;
        }
    }
    
    /// <remarks/>
    public string P_22BMK {
        get {
            return this.p_22BMKField;
        }
        set {
            this.p_22BMKField = value;
        }
    }
    
    /// <remarks/>
    public string P_22BMD {
        get {
            return this.p_22BMDField;
        }
        set {
            this.p_22BMDField = value;
        }
    }
    
    /// <remarks/>
    public string P_22BK {
        get {
            return this.p_22BKField;
        }
        set {
            this.p_22BKField = value;
        }
    }
    
    /// <remarks/>
    public string P_22BNR {
        get {
            return this.p_22BNRField;
        }
        set {
            this.p_22BNRField = value;
        }
    }
    
    /// <remarks/>
    public string P_22BRP {
        get {
            return this.p_22BRPField;
        }
        set {
            this.p_22BRPField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("P_22C")]
    [System.Xml.Serialization.XmlElementAttribute("P_22D")]
    [System.Xml.Serialization.XmlElementAttribute("ile", DataType="integer")]
    [System.Xml.Serialization.XmlElementAttribute("jm")]
    [System.Xml.Serialization.XmlElementAttribute("km", DataType="integer")]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public string[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", IsNullable=false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType3[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAAdnotacjePMarzy {
    
    private sbyte[] itemsField;
    
    private ItemsChoiceType5[] itemsElementNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("P_PMarzyN", typeof(sbyte))]
    [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_2", typeof(sbyte))]
    [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_3_1", typeof(sbyte))]
    [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_3_2", typeof(sbyte))]
    [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_3_3", typeof(sbyte))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public sbyte[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", IsNullable=false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType5[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFADaneFaKorygowanej {
    
    private System.DateTime dataWystFaKorygowanejField;
    
    private string nrFaKorygowanejField;
    
    private object[] itemsField;
    
    private ItemsChoiceType6[] itemsElementNameField;
    
    /// <remarks/>
    public System.DateTime DataWystFaKorygowanej {
        get {
            return this.dataWystFaKorygowanejField;
        }
        set {
            this.dataWystFaKorygowanejField = value;
        }
    }
    
    /// <remarks/>
    public string NrFaKorygowanej {
        get {
            return this.nrFaKorygowanejField;
        }
        set {
            this.nrFaKorygowanejField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NrFaKorektowany", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("NrKSeF", typeof(bool))]
    [System.Xml.Serialization.XmlElementAttribute("NrKSeFFaKorygowanej", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("NrKSeFN", typeof(sbyte))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", IsNullable=false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType6[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAPodmiot1K {
    
    private TKodyKrajowUE prefiksPodatnikaField;
    
    private bool prefiksPodatnikaFieldSpecified;
    
    private TPodmiot1 daneIdentyfikacyjneField;
    
    private TAdres adresField;
    
    /// <remarks/>
    public TKodyKrajowUE PrefiksPodatnika {
        get {
            return this.prefiksPodatnikaField;
        }
        set {
            this.prefiksPodatnikaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PrefiksPodatnikaSpecified {
        get {
            return this.prefiksPodatnikaFieldSpecified;
        }
        set {
            this.prefiksPodatnikaFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public TPodmiot1 DaneIdentyfikacyjne {
        get {
            return this.daneIdentyfikacyjneField;
        }
        set {
            this.daneIdentyfikacyjneField = value;
        }
    }
    
    /// <remarks/>
    public TAdres Adres {
        get {
            return this.adresField;
        }
        set {
            this.adresField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAPodmiot2K {
    
    private TPodmiot2 daneIdentyfikacyjneField;
    
    private TAdres adresField;
    
    private string iDNabywcyField;
    
    /// <remarks/>
    public TPodmiot2 DaneIdentyfikacyjne {
        get {
            return this.daneIdentyfikacyjneField;
        }
        set {
            this.daneIdentyfikacyjneField = value;
        }
    }
    
    /// <remarks/>
    public TAdres Adres {
        get {
            return this.adresField;
        }
        set {
            this.adresField = value;
        }
    }
    
    /// <remarks/>
    public string IDNabywcy {
        get {
            return this.iDNabywcyField;
        }
        set {
            this.iDNabywcyField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAZaliczkaCzesciowa {
    
    private System.DateTime p_6ZField;
    
    private decimal p_15ZField;
    
    private decimal kursWalutyZWField;
    
    private bool kursWalutyZWFieldSpecified;
    
    /// <remarks/>
    public System.DateTime P_6Z {
        get {
            return this.p_6ZField;
        }
        set {
            this.p_6ZField = value;
        }
    }
    
    /// <remarks/>
    public decimal P_15Z {
        get {
            return this.p_15ZField;
        }
        set {
            this.p_15ZField = value;
        }
    }
    
    /// <remarks/>
    public decimal KursWalutyZW {
        get {
            return this.kursWalutyZWField;
        }
        set {
            this.kursWalutyZWField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool KursWalutyZWSpecified {
        get {
            return this.kursWalutyZWFieldSpecified;
        }
        set {
            this.kursWalutyZWFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAFakturaZaliczkowa {
    
    private object[] itemsField;
    
    private ItemsChoiceType7[] itemsElementNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NrFaZaliczkowej", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("NrKSeFFaZaliczkowej", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("NrKSeFZN", typeof(sbyte))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", IsNullable=false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType7[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAFaWiersz {
    
    private string nrWierszaFaField;
    
    private string uU_IDField;
    
    private System.DateTime p_6AField;
    
    private bool p_6AFieldSpecified;
    
    private string p_7Field;
    
    private string indeksField;
    
    private string gTINField;
    
    private string pKWiUField;
    
    private string cnField;
    
    private string pKOBField;
    
    private string p_8AField;
    
    private decimal p_8BField;
    
    private bool p_8BFieldSpecified;
    
    private decimal p_9AField;
    
    private bool p_9AFieldSpecified;
    
    private decimal p_9BField;
    
    private bool p_9BFieldSpecified;
    
    private decimal p_10Field;
    
    private bool p_10FieldSpecified;
    
    private decimal p_11Field;
    
    private bool p_11FieldSpecified;
    
    private decimal p_11AField;
    
    private bool p_11AFieldSpecified;
    
    private decimal p_11VatField;
    
    private bool p_11VatFieldSpecified;
    
    private TStawkaPodatku p_12Field;
    
    private bool p_12FieldSpecified;
    
    private decimal p_12_XIIField;
    
    private bool p_12_XIIFieldSpecified;
    
    private sbyte p_12_Zal_15Field;
    
    private bool p_12_Zal_15FieldSpecified;
    
    private decimal kwotaAkcyzyField;
    
    private bool kwotaAkcyzyFieldSpecified;
    
    private TGTU gTUField;
    
    private bool gTUFieldSpecified;
    
    private TOznaczenieProcedury proceduraField;
    
    private bool proceduraFieldSpecified;
    
    private decimal kursWalutyField;
    
    private bool kursWalutyFieldSpecified;
    
    private sbyte stanPrzedField;
    
    private bool stanPrzedFieldSpecified;
    
    /// <remarks/>
    public string NrWierszaFa {
        get {
            return this.nrWierszaFaField;
        }
        set {
            this.nrWierszaFaField = value;
        }
    }
    
    /// <remarks/>
    public string UU_ID {
        get {
            return this.uU_IDField;
        }
        set {
            this.uU_IDField = value;
        }
    }
    
    /// <remarks/>
    public System.DateTime P_6A {
        get {
            return this.p_6AField;
        }
        set {
            this.p_6AField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_6ASpecified {
        get {
            return this.p_6AFieldSpecified;
        }
        set {
            this.p_6AFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public string P_7 {
        get {
            return this.p_7Field;
        }
        set {
            this.p_7Field = value;
        }
    }
    
    /// <remarks/>
    public string Indeks {
        get {
            return this.indeksField;
        }
        set {
            this.indeksField = value;
        }
    }
    
    /// <remarks/>
    public string GTIN {
        get {
            return this.gTINField;
        }
        set {
            this.gTINField = value;
        }
    }
    
    /// <remarks/>
    public string PKWiU {
        get {
            return this.pKWiUField;
        }
        set {
            this.pKWiUField = value;
        }
    }
    
    /// <remarks/>
    public string CN {
        get {
            return this.cnField;
        }
        set {
            this.cnField = value;
        }
    }
    
    /// <remarks/>
    public string PKOB {
        get {
            return this.pKOBField;
        }
        set {
            this.pKOBField = value;
        }
    }
    
    /// <remarks/>
    public string P_8A {
        get {
            return this.p_8AField;
        }
        set {
            this.p_8AField = value;
        }
    }
    
    /// <remarks/>
    public decimal P_8B {
        get {
            return this.p_8BField;
        }
        set {
            this.p_8BField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_8BSpecified {
        get {
            return this.p_8BFieldSpecified;
        }
        set {
            this.p_8BFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal P_9A {
        get {
            return this.p_9AField;
        }
        set {
            this.p_9AField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_9ASpecified {
        get {
            return this.p_9AFieldSpecified;
        }
        set {
            this.p_9AFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal P_9B {
        get {
            return this.p_9BField;
        }
        set {
            this.p_9BField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_9BSpecified {
        get {
            return this.p_9BFieldSpecified;
        }
        set {
            this.p_9BFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal P_10 {
        get {
            return this.p_10Field;
        }
        set {
            this.p_10Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_10Specified {
        get {
            return this.p_10FieldSpecified;
        }
        set {
            this.p_10FieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal P_11 {
        get {
            return this.p_11Field;
        }
        set {
            this.p_11Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_11Specified {
        get {
            return this.p_11FieldSpecified;
        }
        set {
            this.p_11FieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal P_11A {
        get {
            return this.p_11AField;
        }
        set {
            this.p_11AField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_11ASpecified {
        get {
            return this.p_11AFieldSpecified;
        }
        set {
            this.p_11AFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal P_11Vat {
        get {
            return this.p_11VatField;
        }
        set {
            this.p_11VatField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_11VatSpecified {
        get {
            return this.p_11VatFieldSpecified;
        }
        set {
            this.p_11VatFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public TStawkaPodatku P_12 {
        get {
            return this.p_12Field;
        }
        set {
            this.p_12Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_12Specified {
        get {
            return this.p_12FieldSpecified;
        }
        set {
            this.p_12FieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal P_12_XII {
        get {
            return this.p_12_XIIField;
        }
        set {
            this.p_12_XIIField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_12_XIISpecified {
        get {
            return this.p_12_XIIFieldSpecified;
        }
        set {
            this.p_12_XIIFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public sbyte P_12_Zal_15 {
        get {
            return this.p_12_Zal_15Field;
        }
        set {
            this.p_12_Zal_15Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool P_12_Zal_15Specified {
        get {
            return this.p_12_Zal_15FieldSpecified;
        }
        set {
            this.p_12_Zal_15FieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal KwotaAkcyzy {
        get {
            return this.kwotaAkcyzyField;
        }
        set {
            this.kwotaAkcyzyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool KwotaAkcyzySpecified {
        get {
            return this.kwotaAkcyzyFieldSpecified;
        }
        set {
            this.kwotaAkcyzyFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public TGTU GTU {
        get {
            return this.gTUField;
        }
        set {
            this.gTUField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool GTUSpecified {
        get {
            return this.gTUFieldSpecified;
        }
        set {
            this.gTUFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public TOznaczenieProcedury Procedura {
        get {
            return this.proceduraField;
        }
        set {
            this.proceduraField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ProceduraSpecified {
        get {
            return this.proceduraFieldSpecified;
        }
        set {
            this.proceduraFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public decimal KursWaluty {
        get {
            return this.kursWalutyField;
        }
        set {
            this.kursWalutyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool KursWalutySpecified {
        get {
            return this.kursWalutyFieldSpecified;
        }
        set {
            this.kursWalutyFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public sbyte StanPrzed {
        get {
            return this.stanPrzedField;
        }
        set {
            this.stanPrzedField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool StanPrzedSpecified {
        get {
            return this.stanPrzedFieldSpecified;
        }
        set {
            this.stanPrzedFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFARozliczenie {
    
    private FakturaFARozliczenieObciazenia[] obciazeniaField;
    
    private decimal sumaObciazenField;
    
    private bool sumaObciazenFieldSpecified;
    
    private FakturaFARozliczenieOdliczenia[] odliczeniaField;
    
    private decimal sumaOdliczenField;
    
    private bool sumaOdliczenFieldSpecified;
    
    private decimal itemField;
    
    private ItemChoiceType itemElementNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Obciazenia")]
    public FakturaFARozliczenieObciazenia[] Obciazenia {
        get {
            return this.obciazeniaField;
        }
        set {
            this.obciazeniaField = value;
        }
    }
    
    /// <remarks/>
    public decimal SumaObciazen {
        get {
            return this.sumaObciazenField;
        }
        set {
            this.sumaObciazenField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SumaObciazenSpecified {
        get {
            return this.sumaObciazenFieldSpecified;
        }
        set {
            this.sumaObciazenFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Odliczenia")]
    public FakturaFARozliczenieOdliczenia[] Odliczenia {
        get {
            return this.odliczeniaField;
        }
        set {
            this.odliczeniaField = value;
        }
    }
    
    /// <remarks/>
    public decimal SumaOdliczen {
        get {
            return this.sumaOdliczenField;
        }
        set {
            this.sumaOdliczenField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SumaOdliczenSpecified {
        get {
            return this.sumaOdliczenFieldSpecified;
        }
        set {
            this.sumaOdliczenFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DoZaplaty", typeof(decimal))]
    [System.Xml.Serialization.XmlElementAttribute("DoRozliczenia", typeof(decimal))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
    public decimal Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemChoiceType ItemElementName {
        get {
            return this.itemElementNameField;
        }
        set {
            this.itemElementNameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFARozliczenieObciazenia {
    
    private decimal kwotaField;
    
    private string powodField;
    
    /// <remarks/>
    public decimal Kwota {
        get {
            return this.kwotaField;
        }
        set {
            this.kwotaField = value;
        }
    }
    
    /// <remarks/>
    public string Powod {
        get {
            return this.powodField;
        }
        set {
            this.powodField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFARozliczenieOdliczenia {
    
    private decimal kwotaField;
    
    private string powodField;
    
    /// <remarks/>
    public decimal Kwota {
        get {
            return this.kwotaField;
        }
        set {
            this.kwotaField = value;
        }
    }
    
    /// <remarks/>
    public string Powod {
        get {
            return this.powodField;
        }
        set {
            this.powodField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAPlatnosc {
    
    private object[] itemsField;
    
    private ItemsChoiceType8[] itemsElementNameField;
    
    private FakturaFAPlatnoscTerminPlatnosci[] terminPlatnosciField;
    
    private object[] items1Field;
    
    private TRachunekBankowy[] rachunekBankowyField;
    
    private TRachunekBankowy[] rachunekBankowyFaktoraField;
    
    private FakturaFAPlatnoscSkonto skontoField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DataZaplaty", typeof(System.DateTime))]
    [System.Xml.Serialization.XmlElementAttribute("FormaPlatnosci", typeof(byte))]
    [System.Xml.Serialization.XmlElementAttribute("PlatnoscInna", typeof(bool))]
    [System.Xml.Serialization.XmlElementAttribute("ZaplataCzesciowa", typeof(FakturaFAPlatnoscZaplataCzesciowa))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", IsNullable=false)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType8[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("TerminPlatnosci")]
    public FakturaFAPlatnoscTerminPlatnosci[] TerminPlatnosci {
        get {
            return this.terminPlatnosciField;
        }
        set {
            this.terminPlatnosciField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("LinkPlatnosci", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("OpisPlatnosci", typeof(string))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Items1ElementName")]
    public object[] Items1 {
        get {
            return this.items1Field;
        }
        set {
            this.items1Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute()]
    public TRachunekBankowy[] RachunekBankowy {
        get {
            return this.rachunekBankowyField;
        }
        set {
            this.rachunekBankowyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute()]
    public TRachunekBankowy[] RachunekBankowyFaktora {
        get {
            return this.rachunekBankowyFaktoraField;
        }
        set {
            this.rachunekBankowyFaktoraField = value;
        }
    }
    
    /// <remarks/>
    public FakturaFAPlatnoscSkonto Skonto {
        get {
            return this.skontoField;
        }
        set {
            this.skontoField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAPlatnoscZaplataCzesciowa {
    
    private decimal kwotaZaplatyCzesciowejField;
    
    private System.DateTime dataZaplatyCzesciowejField;
    
    /// <remarks/>
    public decimal KwotaZaplatyCzesciowej {
        get {
            return this.kwotaZaplatyCzesciowejField;
        }
        set {
            this.kwotaZaplatyCzesciowejField = value;
        }
    }
    
    /// <remarks/>
    public System.DateTime DataZaplatyCzesciowej {
        get {
            return this.dataZaplatyCzesciowejField;
        }
        set {
            this.dataZaplatyCzesciowejField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAPlatnoscTerminPlatnosci {
    
    private System.DateTime terminField;
    
    private string terminOpisField;
    
    /// <remarks/>
    public System.DateTime Termin {
        get {
            return this.terminField;
        }
        set {
            this.terminField = value;
        }
    }
    
    /// <remarks/>
    public string TerminOpis {
        get {
            return this.terminOpisField;
        }
        set {
            this.terminOpisField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAPlatnoscSkonto {
    
    private string warunkiSkontaField;
    
    private string wysokoscSkontaField;
    
    /// <remarks/>
    public string WarunkiSkonta {
        get {
            return this.warunkiSkontaField;
        }
        set {
            this.warunkiSkontaField = value;
        }
    }
    
    /// <remarks/>
    public string WysokoscSkonta {
        get {
            return this.wysokoscSkontaField;
        }
        set {
            this.wysokoscSkontaField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAWarunkiTransakcji {
    
    private FakturaFAWarunkiTransakcjiUmowy[] umowyField;
    
    private FakturaFAWarunkiTransakcjiZamowienia[] zamowieniaField;
    
    private string[] nrPartiiTowaruField;
    
    private string warunkiDostawyField;
    
    private decimal kursUmownyField;
    
    private TKodWaluty walutaUmownaField;
    
    private FakturaFAWarunkiTransakcjiTransport[] transportField;
    
    private sbyte podmiotPosredniczacyField;
    
    private bool podmiotPosredniczacyFieldSpecified;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Umowy")]
    public FakturaFAWarunkiTransakcjiUmowy[] Umowy {
        get {
            return this.umowyField;
        }
        set {
            this.umowyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Zamowienia")]
    public FakturaFAWarunkiTransakcjiZamowienia[] Zamowienia {
        get {
            return this.zamowieniaField;
        }
        set {
            this.zamowieniaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("NrPartiiTowaru")]
    public string[] NrPartiiTowaru {
        get {
            return this.nrPartiiTowaruField;
        }
        set {
            this.nrPartiiTowaruField = value;
        }
    }
    
    /// <remarks/>
    public string WarunkiDostawy {
        get {
            return this.warunkiDostawyField;
        }
        set {
            this.warunkiDostawyField = value;
        }
    }
    
    /// <remarks/>
    public decimal KursUmowny {
        get {
            return this.kursUmownyField;
        }
        set {
            this.kursUmownyField = value;
        }
    }
    
    /// <remarks/>
    public TKodWaluty WalutaUmowna {
        get {
            return this.walutaUmownaField;
        }
        set {
            this.walutaUmownaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Transport")]
    public FakturaFAWarunkiTransakcjiTransport[] Transport {
        get {
            return this.transportField;
        }
        set {
            this.transportField = value;
        }
    }
    
    /// <remarks/>
    public sbyte PodmiotPosredniczacy {
        get {
            return this.podmiotPosredniczacyField;
        }
        set {
            this.podmiotPosredniczacyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PodmiotPosredniczacySpecified {
        get {
            return this.podmiotPosredniczacyFieldSpecified;
        }
        set {
            this.podmiotPosredniczacyFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAWarunkiTransakcjiUmowy {
    
    private System.DateTime dataUmowyField;
    
    private bool dataUmowyFieldSpecified;
    
    private string nrUmowyField;
    
    /// <remarks/>
    public System.DateTime DataUmowy {
        get {
            return this.dataUmowyField;
        }
        set {
            this.dataUmowyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DataUmowySpecified {
        get {
            return this.dataUmowyFieldSpecified;
        }
        set {
            this.dataUmowyFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public string NrUmowy {
        get {
            return this.nrUmowyField;
        }
        set {
            this.nrUmowyField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAWarunkiTransakcjiZamowienia {
    
    private System.DateTime dataZamowieniaField;
    
    private bool dataZamowieniaFieldSpecified;
    
    private string nrZamowieniaField;
    
    /// <remarks/>
    public System.DateTime DataZamowienia {
        get {
            return this.dataZamowieniaField;
        }
        set {
            this.dataZamowieniaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DataZamowieniaSpecified {
        get {
            return this.dataZamowieniaFieldSpecified;
        }
        set {
            this.dataZamowieniaFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public string NrZamowienia {
        get {
            return this.nrZamowieniaField;
        }
        set {
            this.nrZamowieniaField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAWarunkiTransakcjiTransport {
    
    private object[] itemsField;
    
    private FakturaFAWarunkiTransakcjiTransportPrzewoznik przewoznikField;
    
    private string nrZleceniaTransportuField;
    
    private object[] items1Field;
    
    private string jednostkaOpakowaniaField;
    
    private System.DateTime dataGodzRozpTransportuField;
    
    private bool dataGodzRozpTransportuFieldSpecified;
    
    private System.DateTime dataGodzZakTransportuField;
    
    private bool dataGodzZakTransportuFieldSpecified;
    
    private TAdres wysylkaZField;
    
    private TAdres[] wysylkaPrzezField;
    
    private TAdres wysylkaDoField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("TransportInny", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("TransportMorski", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("TransportKolejowy", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("TransportLotniczy", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("TransportDrogowy", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("TransportPowietrzny", typeof(string))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    public FakturaFAWarunkiTransakcjiTransportPrzewoznik Przewoznik {
        get {
            return this.przewoznikField;
        }
        set {
            this.przewoznikField = value;
        }
    }
    
    /// <remarks/>
    public string NrZleceniaTransportu {
        get {
            return this.nrZleceniaTransportuField;
        }
        set {
            this.nrZleceniaTransportuField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("OpakowanieInne", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("OpakowanieKontener", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("OpakowanieZbiorcze", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("OpakowanieZbiorczeInne", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("OpakowanieZestawLogistyczny", typeof(string))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Items1ElementName")]
    public object[] Items1 {
        get {
            return this.items1Field;
        }
        set {
            this.items1Field = value;
        }
    }
    
    /// <remarks/>
    public string JednostkaOpakowania {
        get {
            return this.jednostkaOpakowaniaField;
        }
        set {
            this.jednostkaOpakowaniaField = value;
        }
    }
    
    /// <remarks/>
    public System.DateTime DataGodzRozpTransportu {
        get {
            return this.dataGodzRozpTransportuField;
        }
        set {
            this.dataGodzRozpTransportuField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DataGodzRozpTransportuSpecified {
        get {
            return this.dataGodzRozpTransportuFieldSpecified;
        }
        set {
            this.dataGodzRozpTransportuFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public System.DateTime DataGodzZakTransportu {
        get {
            return this.dataGodzZakTransportuField;
        }
        set {
            this.dataGodzZakTransportuField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DataGodzZakTransportuSpecified {
        get {
            return this.dataGodzZakTransportuFieldSpecified;
        }
        set {
            this.dataGodzZakTransportuFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    public TAdres WysylkaZ {
        get {
            return this.wysylkaZField;
        }
        set {
            this.wysylkaZField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("WysylkaPrzez")]
    public TAdres[] WysylkaPrzez {
        get {
            return this.wysylkaPrzezField;
        }
        set {
            this.wysylkaPrzezField = value;
        }
    }
    
    /// <remarks/>
    public TAdres WysylkaDo {
        get {
            return this.wysylkaDoField;
        }
        set {
            this.wysylkaDoField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAWarunkiTransakcjiTransportPrzewoznik {
    
    private TPodmiot2 daneIdentyfikacyjneField;
    
    private TAdres adresPrzewoznikaField;
    
    /// <remarks/>
    public TPodmiot2 DaneIdentyfikacyjne {
        get {
            return this.daneIdentyfikacyjneField;
        }
        set {
            this.daneIdentyfikacyjneField = value;
        }
    }
    
    /// <remarks/>
    public TAdres AdresPrzewoznika {
        get {
            return this.adresPrzewoznikaField;
        }
        set {
            this.adresPrzewoznikaField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3056.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
public partial class FakturaFAZamowienie {
    
    private decimal wartoscZamowieniaField;
    
    private FakturaFAZamowienieZamowienieWiersz[] zamowienieWierszField;
    
    /// <remarks/>
    public decimal WartoscZamowienia {
        get {
            return this.wartoscZamowieniaField;
        }
        set {
            this.wartoscZamowieniaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ZamowienieWiersz")]
    public FakturaFAZamowienieZamowienieWiersz[] ZamowienieWiersz {
        get {
            return this.zamowienieWierszField;
        }
        set {
            this.zamowienieWierszField = value;
        }
    }
}
}

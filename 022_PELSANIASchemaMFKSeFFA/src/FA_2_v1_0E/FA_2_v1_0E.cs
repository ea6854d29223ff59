namespace PELSANIA.Schema.MF.KSeF.FA.FA_2_v1_0E
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/", IsNullable=false)]
    public class Faktura
    {
        private TNaglowek naglowekField;
        private FakturaPodmiot1 podmiot1Field;
        private FakturaPodmiot2 podmiot2Field;
        private FakturaPodmiot3[] podmiot3Field;
        private FakturaPodmiotUpowazniony podmiotUpowaznionyField;
        private FakturaFA faField;
        private FakturaStopka stopkaField;

        /// <remarks/>
        public TNaglowek Naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }

        /// <remarks/>
        public FakturaPodmiot1 Podmiot1
        {
            get
            {
                return this.podmiot1Field;
            }
            set
            {
                this.podmiot1Field = value;
            }
        }

        /// <remarks/>
        public FakturaPodmiot2 Podmiot2
        {
            get
            {
                return this.podmiot2Field;
            }
            set
            {
                this.podmiot2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Podmiot3")]
        public FakturaPodmiot3[] Podmiot3
        {
            get
            {
                return this.podmiot3Field;
            }
            set
            {
                this.podmiot3Field = value;
            }
        }

        /// <remarks/>
        public FakturaPodmiotUpowazniony PodmiotUpowazniony
        {
            get
            {
                return this.podmiotUpowaznionyField;
            }
            set
            {
                this.podmiotUpowaznionyField = value;
            }
        }

        /// <remarks/>
        public FakturaFA Fa
        {
            get
            {
                return this.faField;
            }
            set
            {
                this.faField = value;
            }
        }

        /// <remarks/>
        public FakturaStopka Stopka
        {
            get
            {
                return this.stopkaField;
            }
            set
            {
                this.stopkaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TNaglowek
    {
        private TNaglowekKodFormularza kodFormularzaField;
        private sbyte wariantFormularzaField;
        private System.DateTime dataWytworzeniaFaField;
        private string systemInfoField;

        /// <remarks/>
        public TNaglowekKodFormularza KodFormularza
        {
            get
            {
                return this.kodFormularzaField;
            }
            set
            {
                this.kodFormularzaField = value;
            }
        }

        /// <remarks/>
        public sbyte WariantFormularza
        {
            get
            {
                return this.wariantFormularzaField;
            }
            set
            {
                this.wariantFormularzaField = value;
            }
        }

        /// <remarks/>
        public System.DateTime DataWytworzeniaFa
        {
            get
            {
                return this.dataWytworzeniaFaField;
            }
            set
            {
                this.dataWytworzeniaFaField = value;
            }
        }

        /// <remarks/>
        public string SystemInfo
        {
            get
            {
                return this.systemInfoField;
            }
            set
            {
                this.systemInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TNaglowekKodFormularza
    {
        private string kodSystemowyField;

        private string wersjaSchemyField;

        private TKodFormularza valueField;

        public TNaglowekKodFormularza()
        {
            this.kodSystemowyField = "FA (2)";
            this.wersjaSchemyField = "1-0E";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string kodSystemowy
        {
            get
            {
                return this.kodSystemowyField;
            }
            set
            {
                this.kodSystemowyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string wersjaSchemy
        {
            get
            {
                return this.wersjaSchemyField;
            }
            set
            {
                this.wersjaSchemyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public TKodFormularza Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TRachunekBankowy
    {
        private string nrRBField;
        private string sWIFTField;
        private TRachunekWlasnyBanku rachunekWlasnyBankuField;
        private bool rachunekWlasnyBankuFieldSpecified;
        private string nazwaBankuField;
        private string opisRachunkuField;

        /// <remarks/>
        public string NrRB
        {
            get
            {
                return this.nrRBField;
            }
            set
            {
                this.nrRBField = value;
            }
        }

        /// <remarks/>
        public string SWIFT
        {
            get
            {
                return this.sWIFTField;
            }
            set
            {
                this.sWIFTField = value;
            }
        }

        /// <remarks/>
        public TRachunekWlasnyBanku RachunekWlasnyBanku
        {
            get
            {
                return this.rachunekWlasnyBankuField;
            }
            set
            {
                this.rachunekWlasnyBankuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RachunekWlasnyBankuSpecified
        {
            get
            {
                return this.rachunekWlasnyBankuFieldSpecified;
            }
            set
            {
                this.rachunekWlasnyBankuFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string NazwaBanku
        {
            get
            {
                return this.nazwaBankuField;
            }
            set
            {
                this.nazwaBankuField = value;
            }
        }

        /// <remarks/>
        public string OpisRachunku
        {
            get
            {
                return this.opisRachunkuField;
            }
            set
            {
                this.opisRachunkuField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TKluczWartosc
    {
        private string nrWierszaField;
        private string kluczField;
        private string wartoscField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NrWiersza
        {
            get
            {
                return this.nrWierszaField;
            }
            set
            {
                this.nrWierszaField = value;
            }
        }

        /// <remarks/>
        public string Klucz
        {
            get
            {
                return this.kluczField;
            }
            set
            {
                this.kluczField = value;
            }
        }

        /// <remarks/>
        public string Wartosc
        {
            get
            {
                return this.wartoscField;
            }
            set
            {
                this.wartoscField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TPodmiot3
    {
        private object[] itemsField;
        private ItemsChoiceType1[] itemsElementNameField;
        private string nazwaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NIP", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("NrID", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("BrakID", typeof(sbyte))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType1[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        /// <remarks/>
        public string Nazwa
        {
            get
            {
                return this.nazwaField;
            }
            set
            {
                this.nazwaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TPodmiot2
    {
        private object[] itemsField;
        private ItemsChoiceType[] itemsElementNameField;
        private string nazwaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NIP", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("NrID", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("BrakID", typeof(sbyte))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        /// <remarks/>
        public string Nazwa
        {
            get
            {
                return this.nazwaField;
            }
            set
            {
                this.nazwaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TAdres
    {
        private TKodKraju kodKrajuField;
        private string adresL1Field;
        private string adresL2Field;
        private string gLNField;

        /// <remarks/>
        public TKodKraju KodKraju
        {
            get
            {
                return this.kodKrajuField;
            }
            set
            {
                this.kodKrajuField = value;
            }
        }

        /// <remarks/>
        public string AdresL1
        {
            get
            {
                return this.adresL1Field;
            }
            set
            {
                this.adresL1Field = value;
            }
        }

        /// <remarks/>
        public string AdresL2
        {
            get
            {
                return this.adresL2Field;
            }
            set
            {
                this.adresL2Field = value;
            }
        }

        /// <remarks/>
        public string GLN
        {
            get
            {
                return this.gLNField;
            }
            set
            {
                this.gLNField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class TPodmiot1
    {
        private string nIPField;
        private string nazwaField;

        /// <remarks/>
        public string NIP
        {
            get
            {
                return this.nIPField;
            }
            set
            {
                this.nIPField = value;
            }
        }

        /// <remarks/>
        public string Nazwa
        {
            get
            {
                return this.nazwaField;
            }
            set
            {
                this.nazwaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiot1
    {
        private TKodyKrajowUE prefiksPodatnikaField;
        private bool prefiksPodatnikaFieldSpecified;
        private string nrEORIField;
        private TPodmiot1 daneIdentyfikacyjneField;
        private TAdres adresField;
        private FakturaPodmiot1AdresKoresp adresKorespField;
        private FakturaPodmiot1DaneKontaktowe[] daneKontaktoweField;
        private TStatusInfoPodatnika statusInfoPodatnikaField;
        private bool statusInfoPodatnikaFieldSpecified;

        public FakturaPodmiot1()
        {
            this.prefiksPodatnikaField = TKodyKrajowUE.PL;
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(TKodyKrajowUE.PL)]
        public TKodyKrajowUE PrefiksPodatnika
        {
            get
            {
                return this.prefiksPodatnikaField;
            }
            set
            {
                this.prefiksPodatnikaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrefiksPodatnikaSpecified
        {
            get
            {
                return this.prefiksPodatnikaFieldSpecified;
            }
            set
            {
                this.prefiksPodatnikaFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string NrEORI
        {
            get
            {
                return this.nrEORIField;
            }
            set
            {
                this.nrEORIField = value;
            }
        }

        /// <remarks/>
        public TPodmiot1 DaneIdentyfikacyjne
        {
            get
            {
                return this.daneIdentyfikacyjneField;
            }
            set
            {
                this.daneIdentyfikacyjneField = value;
            }
        }

        /// <remarks/>
        public TAdres Adres
        {
            get
            {
                return this.adresField;
            }
            set
            {
                this.adresField = value;
            }
        }

        /// <remarks/>
        public FakturaPodmiot1AdresKoresp AdresKoresp
        {
            get
            {
                return this.adresKorespField;
            }
            set
            {
                this.adresKorespField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneKontaktowe")]
        public FakturaPodmiot1DaneKontaktowe[] DaneKontaktowe
        {
            get
            {
                return this.daneKontaktoweField;
            }
            set
            {
                this.daneKontaktoweField = value;
            }
        }

        /// <remarks/>
        public TStatusInfoPodatnika StatusInfoPodatnika
        {
            get
            {
                return this.statusInfoPodatnikaField;
            }
            set
            {
                this.statusInfoPodatnikaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusInfoPodatnikaSpecified
        {
            get
            {
                return this.statusInfoPodatnikaFieldSpecified;
            }
            set
            {
                this.statusInfoPodatnikaFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiot1AdresKoresp : TAdres
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiot1DaneKontaktowe
    {
        private string emailField;
        private string telefonField;

        /// <remarks/>
        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }

        /// <remarks/>
        public string Telefon
        {
            get
            {
                return this.telefonField;
            }
            set
            {
                this.telefonField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiot2
    {
        private string nrEORIField;
        private TPodmiot2 daneIdentyfikacyjneField;
        private TAdres adresField;
        private TAdres adresKorespField;
        private FakturaPodmiot2DaneKontaktowe[] daneKontaktoweField;
        private string nrKlientaField;
        private string iDNabywcyField;

        /// <remarks/>
        public string NrEORI
        {
            get
            {
                return this.nrEORIField;
            }
            set
            {
                this.nrEORIField = value;
            }
        }

        /// <remarks/>
        public TPodmiot2 DaneIdentyfikacyjne
        {
            get
            {
                return this.daneIdentyfikacyjneField;
            }
            set
            {
                this.daneIdentyfikacyjneField = value;
            }
        }

        /// <remarks/>
        public TAdres Adres
        {
            get
            {
                return this.adresField;
            }
            set
            {
                this.adresField = value;
            }
        }

        /// <remarks/>
        public TAdres AdresKoresp
        {
            get
            {
                return this.adresKorespField;
            }
            set
            {
                this.adresKorespField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneKontaktowe")]
        public FakturaPodmiot2DaneKontaktowe[] DaneKontaktowe
        {
            get
            {
                return this.daneKontaktoweField;
            }
            set
            {
                this.daneKontaktoweField = value;
            }
        }

        /// <remarks/>
        public string NrKlienta
        {
            get
            {
                return this.nrKlientaField;
            }
            set
            {
                this.nrKlientaField = value;
            }
        }

        /// <remarks/>
        public string IDNabywcy
        {
            get
            {
                return this.iDNabywcyField;
            }
            set
            {
                this.iDNabywcyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiot2DaneKontaktowe
    {
        private string emailField;
        private string telefonField;

        /// <remarks/>
        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }

        /// <remarks/>
        public string Telefon
        {
            get
            {
                return this.telefonField;
            }
            set
            {
                this.telefonField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiot3
    {
        private string iDNabywcyField;
        private string nrEORIField;
        private TPodmiot3 daneIdentyfikacyjneField;
        private TAdres adresField;
        private TAdres adresKorespField;
        private FakturaPodmiot3DaneKontaktowe[] daneKontaktoweField;
        private object[] itemsField;
        private decimal udzialField;
        private bool udzialFieldSpecified;
        private string nrKlientaField;

        /// <remarks/>
        public string IDNabywcy
        {
            get
            {
                return this.iDNabywcyField;
            }
            set
            {
                this.iDNabywcyField = value;
            }
        }

        /// <remarks/>
        public string NrEORI
        {
            get
            {
                return this.nrEORIField;
            }
            set
            {
                this.nrEORIField = value;
            }
        }

        /// <remarks/>
        public TPodmiot3 DaneIdentyfikacyjne
        {
            get
            {
                return this.daneIdentyfikacyjneField;
            }
            set
            {
                this.daneIdentyfikacyjneField = value;
            }
        }

        /// <remarks/>
        public TAdres Adres
        {
            get
            {
                return this.adresField;
            }
            set
            {
                this.adresField = value;
            }
        }

        /// <remarks/>
        public TAdres AdresKoresp
        {
            get
            {
                return this.adresKorespField;
            }
            set
            {
                this.adresKorespField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneKontaktowe")]
        public FakturaPodmiot3DaneKontaktowe[] DaneKontaktowe
        {
            get
            {
                return this.daneKontaktoweField;
            }
            set
            {
                this.daneKontaktoweField = value;
            }
        }

        /// <remarks/>
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        public decimal Udzial
        {
            get
            {
                return this.udzialField;
            }
            set
            {
                this.udzialField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UdzialSpecified
        {
            get
            {
                return this.udzialFieldSpecified;
            }
            set
            {
                this.udzialFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string NrKlienta
        {
            get
            {
                return this.nrKlientaField;
            }
            set
            {
                this.nrKlientaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiot3DaneKontaktowe
    {
        private string emailField;
        private string telefonField;

        /// <remarks/>
        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }

        /// <remarks/>
        public string Telefon
        {
            get
            {
                return this.telefonField;
            }
            set
            {
                this.telefonField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiotUpowazniony
    {
        private string nrEORIField;
        private TPodmiot1 daneIdentyfikacyjneField;
        private TAdres adresField;
        private TAdres adresKorespField;
        private FakturaPodmiotUpowaznionyDaneKontaktowe[] daneKontaktoweField;
        private TRolaPodmiotuUpowaznionego rolaPUField;

        /// <remarks/>
        public string NrEORI
        {
            get
            {
                return this.nrEORIField;
            }
            set
            {
                this.nrEORIField = value;
            }
        }

        /// <remarks/>
        public TPodmiot1 DaneIdentyfikacyjne
        {
            get
            {
                return this.daneIdentyfikacyjneField;
            }
            set
            {
                this.daneIdentyfikacyjneField = value;
            }
        }

        /// <remarks/>
        public TAdres Adres
        {
            get
            {
                return this.adresField;
            }
            set
            {
                this.adresField = value;
            }
        }

        /// <remarks/>
        public TAdres AdresKoresp
        {
            get
            {
                return this.adresKorespField;
            }
            set
            {
                this.adresKorespField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneKontaktowe")]
        public FakturaPodmiotUpowaznionyDaneKontaktowe[] DaneKontaktowe
        {
            get
            {
                return this.daneKontaktoweField;
            }
            set
            {
                this.daneKontaktoweField = value;
            }
        }

        /// <remarks/>
        public TRolaPodmiotuUpowaznionego RolaPU
        {
            get
            {
                return this.rolaPUField;
            }
            set
            {
                this.rolaPUField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaPodmiotUpowaznionyDaneKontaktowe
    {
        private string emailPUField;
        private string telefonPUField;

        /// <remarks/>
        public string EmailPU
        {
            get
            {
                return this.emailPUField;
            }
            set
            {
                this.emailPUField = value;
            }
        }

        /// <remarks/>
        public string TelefonPU
        {
            get
            {
                return this.telefonPUField;
            }
            set
            {
                this.telefonPUField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaFA
    {
        private TKodWaluty kodWalutyField;
        private System.DateTime p_1Field;
        private string p_1MField;
        private string p_2Field;
        private string[] wzField;
        private object itemField;
        private decimal p_13_1Field;
        private decimal p_14_1Field;
        private decimal p_14_1WField;
        private bool p_14_1WFieldSpecified;
        private decimal p_13_2Field;
        private decimal p_14_2Field;
        private decimal p_14_2WField;
        private bool p_14_2WFieldSpecified;
        private decimal p_13_3Field;
        private decimal p_14_3Field;
        private decimal p_14_3WField;
        private bool p_14_3WFieldSpecified;
        private decimal p_13_4Field;
        private decimal p_14_4Field;
        private decimal p_14_4WField;
        private bool p_14_4WFieldSpecified;
        private decimal p_13_5Field;
        private decimal p_14_5Field;
        private bool p_14_5FieldSpecified;
        private decimal p_13_6_1Field;
        private bool p_13_6_1FieldSpecified;
        private decimal p_13_6_2Field;
        private bool p_13_6_2FieldSpecified;
        private decimal p_13_6_3Field;
        private bool p_13_6_3FieldSpecified;
        private decimal p_13_7Field;
        private bool p_13_7FieldSpecified;
        private decimal p_13_8Field;
        private bool p_13_8FieldSpecified;
        private decimal p_13_9Field;
        private bool p_13_9FieldSpecified;
        private decimal p_13_10Field;
        private bool p_13_10FieldSpecified;
        private decimal p_13_11Field;
        private bool p_13_11FieldSpecified;
        private decimal p_15Field;
        private decimal kursWalutyZField;
        private bool kursWalutyZFieldSpecified;
        private FakturaFAAdnotacje adnotacjeField;
        private TRodzajFaktury rodzajFakturyField;
        private string przyczynaKorektyField;
        private TTypKorekty typKorektyField;
        private bool typKorektyFieldSpecified;
        private FakturaFADaneFaKorygowanej[] daneFaKorygowanejField;
        private string okresFaKorygowanejField;
        private string nrFaKorygowanyField;
        private FakturaFAPodmiot1K podmiot1KField;
        private FakturaFAPodmiot2K[] podmiot2KField;
        private decimal p_15ZKField;
        private decimal kursWalutyZKField;
        private bool kursWalutyZKFieldSpecified;
        private FakturaFAZaliczkaCzesciowa[] zaliczkaCzesciowaField;
        private sbyte fpField;
        private bool fpFieldSpecified;
        private sbyte tpField;
        private bool tpFieldSpecified;
        private TKluczWartosc[] dodatkowyOpisField;
        private FakturaFAFakturaZaliczkowa[] fakturaZaliczkowaField;
        private sbyte zwrotAkcyzyField;
        private bool zwrotAkcyzyFieldSpecified;
        private FakturaFAFaWiersz[] faWierszField;
        private FakturaFARozliczenie rozliczenieField;
        private FakturaFAPlatnosc platnoscField;
        private FakturaFAWarunkiTransakcji warunkiTransakcjiField;
        private FakturaFAZamowienie zamowienieField;

        /// <remarks/>
        public TKodWaluty KodWaluty
        {
            get
            {
                return this.kodWalutyField;
            }
            set
            {
                this.kodWalutyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime P_1
        {
            get
            {
                return this.p_1Field;
            }
            set
            {
                this.p_1Field = value;
            }
        }

        /// <remarks/>
        public string P_1M
        {
            get
            {
                return this.p_1MField;
            }
            set
            {
                this.p_1MField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string P_2
        {
            get
            {
                return this.p_2Field;
            }
            set
            {
                this.p_2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string[] WZ
        {
            get
            {
                return this.wzField;
            }
            set
            {
                this.wzField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OkresFa", typeof(FakturaFAOkresFa))]
        [System.Xml.Serialization.XmlElementAttribute("P_6", typeof(System.DateTime), DataType="date")]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        public decimal P_13_1
        {
            get
            {
                return this.p_13_1Field;
            }
            set
            {
                this.p_13_1Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_1
        {
            get
            {
                return this.p_14_1Field;
            }
            set
            {
                this.p_14_1Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_1W
        {
            get
            {
                return this.p_14_1WField;
            }
            set
            {
                this.p_14_1WField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_14_1WSpecified
        {
            get
            {
                return this.p_14_1WFieldSpecified;
            }
            set
            {
                this.p_14_1WFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_2
        {
            get
            {
                return this.p_13_2Field;
            }
            set
            {
                this.p_13_2Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_2
        {
            get
            {
                return this.p_14_2Field;
            }
            set
            {
                this.p_14_2Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_2W
        {
            get
            {
                return this.p_14_2WField;
            }
            set
            {
                this.p_14_2WField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_14_2WSpecified
        {
            get
            {
                return this.p_14_2WFieldSpecified;
            }
            set
            {
                this.p_14_2WFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_3
        {
            get
            {
                return this.p_13_3Field;
            }
            set
            {
                this.p_13_3Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_3
        {
            get
            {
                return this.p_14_3Field;
            }
            set
            {
                this.p_14_3Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_3W
        {
            get
            {
                return this.p_14_3WField;
            }
            set
            {
                this.p_14_3WField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_14_3WSpecified
        {
            get
            {
                return this.p_14_3WFieldSpecified;
            }
            set
            {
                this.p_14_3WFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_4
        {
            get
            {
                return this.p_13_4Field;
            }
            set
            {
                this.p_13_4Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_4
        {
            get
            {
                return this.p_14_4Field;
            }
            set
            {
                this.p_14_4Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_4W
        {
            get
            {
                return this.p_14_4WField;
            }
            set
            {
                this.p_14_4WField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_14_4WSpecified
        {
            get
            {
                return this.p_14_4WFieldSpecified;
            }
            set
            {
                this.p_14_4WFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_5
        {
            get
            {
                return this.p_13_5Field;
            }
            set
            {
                this.p_13_5Field = value;
            }
        }

        /// <remarks/>
        public decimal P_14_5
        {
            get
            {
                return this.p_14_5Field;
            }
            set
            {
                this.p_14_5Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_14_5Specified
        {
            get
            {
                return this.p_14_5FieldSpecified;
            }
            set
            {
                this.p_14_5FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_6_1
        {
            get
            {
                return this.p_13_6_1Field;
            }
            set
            {
                this.p_13_6_1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_6_1Specified
        {
            get
            {
                return this.p_13_6_1FieldSpecified;
            }
            set
            {
                this.p_13_6_1FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_6_2
        {
            get
            {
                return this.p_13_6_2Field;
            }
            set
            {
                this.p_13_6_2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_6_2Specified
        {
            get
            {
                return this.p_13_6_2FieldSpecified;
            }
            set
            {
                this.p_13_6_2FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_6_3
        {
            get
            {
                return this.p_13_6_3Field;
            }
            set
            {
                this.p_13_6_3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_6_3Specified
        {
            get
            {
                return this.p_13_6_3FieldSpecified;
            }
            set
            {
                this.p_13_6_3FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_7
        {
            get
            {
                return this.p_13_7Field;
            }
            set
            {
                this.p_13_7Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_7Specified
        {
            get
            {
                return this.p_13_7FieldSpecified;
            }
            set
            {
                this.p_13_7FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_8
        {
            get
            {
                return this.p_13_8Field;
            }
            set
            {
                this.p_13_8Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_8Specified
        {
            get
            {
                return this.p_13_8FieldSpecified;
            }
            set
            {
                this.p_13_8FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_9
        {
            get
            {
                return this.p_13_9Field;
            }
            set
            {
                this.p_13_9Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_9Specified
        {
            get
            {
                return this.p_13_9FieldSpecified;
            }
            set
            {
                this.p_13_9FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_10
        {
            get
            {
                return this.p_13_10Field;
            }
            set
            {
                this.p_13_10Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_10Specified
        {
            get
            {
                return this.p_13_10FieldSpecified;
            }
            set
            {
                this.p_13_10FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_13_11
        {
            get
            {
                return this.p_13_11Field;
            }
            set
            {
                this.p_13_11Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_13_11Specified
        {
            get
            {
                return this.p_13_11FieldSpecified;
            }
            set
            {
                this.p_13_11FieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal P_15
        {
            get
            {
                return this.p_15Field;
            }
            set
            {
                this.p_15Field = value;
            }
        }

        /// <remarks/>
        public decimal KursWalutyZ
        {
            get
            {
                return this.kursWalutyZField;
            }
            set
            {
                this.kursWalutyZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KursWalutyZSpecified
        {
            get
            {
                return this.kursWalutyZFieldSpecified;
            }
            set
            {
                this.kursWalutyZFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FakturaFAAdnotacje Adnotacje
        {
            get
            {
                return this.adnotacjeField;
            }
            set
            {
                this.adnotacjeField = value;
            }
        }

        /// <remarks/>
        public TRodzajFaktury RodzajFaktury
        {
            get
            {
                return this.rodzajFakturyField;
            }
            set
            {
                this.rodzajFakturyField = value;
            }
        }

        /// <remarks/>
        public string PrzyczynaKorekty
        {
            get
            {
                return this.przyczynaKorektyField;
            }
            set
            {
                this.przyczynaKorektyField = value;
            }
        }

        /// <remarks/>
        public TTypKorekty TypKorekty
        {
            get
            {
                return this.typKorektyField;
            }
            set
            {
                this.typKorektyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypKorektySpecified
        {
            get
            {
                return this.typKorektyFieldSpecified;
            }
            set
            {
                this.typKorektyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneFaKorygowanej")]
        public FakturaFADaneFaKorygowanej[] DaneFaKorygowanej
        {
            get
            {
                return this.daneFaKorygowanejField;
            }
            set
            {
                this.daneFaKorygowanejField = value;
            }
        }

        /// <remarks/>
        public string OkresFaKorygowanej
        {
            get
            {
                return this.okresFaKorygowanejField;
            }
            set
            {
                this.okresFaKorygowanejField = value;
            }
        }

        /// <remarks/>
        public string NrFaKorygowany
        {
            get
            {
                return this.nrFaKorygowanyField;
            }
            set
            {
                this.nrFaKorygowanyField = value;
            }
        }

        /// <remarks/>
        public FakturaFAPodmiot1K Podmiot1K
        {
            get
            {
                return this.podmiot1KField;
            }
            set
            {
                this.podmiot1KField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Podmiot2K")]
        public FakturaFAPodmiot2K[] Podmiot2K
        {
            get
            {
                return this.podmiot2KField;
            }
            set
            {
                this.podmiot2KField = value;
            }
        }

        /// <remarks/>
        public decimal P_15ZK
        {
            get
            {
                return this.p_15ZKField;
            }
            set
            {
                this.p_15ZKField = value;
            }
        }

        /// <remarks/>
        public decimal KursWalutyZK
        {
            get
            {
                return this.kursWalutyZKField;
            }
            set
            {
                this.kursWalutyZKField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KursWalutyZKSpecified
        {
            get
            {
                return this.kursWalutyZKFieldSpecified;
            }
            set
            {
                this.kursWalutyZKFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ZaliczkaCzesciowa")]
        public FakturaFAZaliczkaCzesciowa[] ZaliczkaCzesciowa
        {
            get
            {
                return this.zaliczkaCzesciowaField;
            }
            set
            {
                this.zaliczkaCzesciowaField = value;
            }
        }

        /// <remarks/>
        public sbyte FP
        {
            get
            {
                return this.fpField;
            }
            set
            {
                this.fpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FPSpecified
        {
            get
            {
                return this.fpFieldSpecified;
            }
            set
            {
                this.fpFieldSpecified = value;
            }
        }

        /// <remarks/>
        public sbyte TP
        {
            get
            {
                return this.tpField;
            }
            set
            {
                this.tpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TPSpecified
        {
            get
            {
                return this.tpFieldSpecified;
            }
            set
            {
                this.tpFieldSpecified = value;
            }
        }

        /// <remarks/>
        public TKluczWartosc[] DodatkowyOpis
        {
            get
            {
                return this.dodatkowyOpisField;
            }
            set
            {
                this.dodatkowyOpisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FakturaZaliczkowa")]
        public FakturaFAFakturaZaliczkowa[] FakturaZaliczkowa
        {
            get
            {
                return this.fakturaZaliczkowaField;
            }
            set
            {
                this.fakturaZaliczkowaField = value;
            }
        }

        /// <remarks/>
        public sbyte ZwrotAkcyzy
        {
            get
            {
                return this.zwrotAkcyzyField;
            }
            set
            {
                this.zwrotAkcyzyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZwrotAkcyzySpecified
        {
            get
            {
                return this.zwrotAkcyzyFieldSpecified;
            }
            set
            {
                this.zwrotAkcyzyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FaWiersz")]
        public FakturaFAFaWiersz[] FaWiersz
        {
            get
            {
                return this.faWierszField;
            }
            set
            {
                this.faWierszField = value;
            }
        }

        /// <remarks/>
        public FakturaFARozliczenie Rozliczenie
        {
            get
            {
                return this.rozliczenieField;
            }
            set
            {
                this.rozliczenieField = value;
            }
        }

        /// <remarks/>
        public FakturaFAPlatnosc Platnosc
        {
            get
            {
                return this.platnoscField;
            }
            set
            {
                this.platnoscField = value;
            }
        }

        /// <remarks/>
        public FakturaFAWarunkiTransakcji WarunkiTransakcji
        {
            get
            {
                return this.warunkiTransakcjiField;
            }
            set
            {
                this.warunkiTransakcjiField = value;
            }
        }

        /// <remarks/>
        public FakturaFAZamowienie Zamowienie
        {
            get
            {
                return this.zamowienieField;
            }
            set
            {
                this.zamowienieField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaFAOkresFa
    {
        private System.DateTime p_6_OdField;
        private System.DateTime p_6_DoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime P_6_Od
        {
            get
            {
                return this.p_6_OdField;
            }
            set
            {
                this.p_6_OdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime P_6_Do
        {
            get
            {
                return this.p_6_DoField;
            }
            set
            {
                this.p_6_DoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaFAAdnotacje
    {
        private sbyte p_16Field;
        private sbyte p_17Field;
        private sbyte p_18Field;
        private sbyte p_18AField;
        private FakturaFAAdnotacjeZwolnienie zwolnienieField;
        private FakturaFAAdnotacjeNoweSrodkiTransportu noweSrodkiTransportuField;
        private sbyte p_23Field;
        private FakturaFAAdnotacjePMarzy pMarzyField;

        /// <remarks/>
        public sbyte P_16
        {
            get
            {
                return this.p_16Field;
            }
            set
            {
                this.p_16Field = value;
            }
        }

        /// <remarks/>
        public sbyte P_17
        {
            get
            {
                return this.p_17Field;
            }
            set
            {
                this.p_17Field = value;
            }
        }

        /// <remarks/>
        public sbyte P_18
        {
            get
            {
                return this.p_18Field;
            }
            set
            {
                this.p_18Field = value;
            }
        }

        /// <remarks/>
        public sbyte P_18A
        {
            get
            {
                return this.p_18AField;
            }
            set
            {
                this.p_18AField = value;
            }
        }

        /// <remarks/>
        public FakturaFAAdnotacjeZwolnienie Zwolnienie
        {
            get
            {
                return this.zwolnienieField;
            }
            set
            {
                this.zwolnienieField = value;
            }
        }

        /// <remarks/>
        public FakturaFAAdnotacjeNoweSrodkiTransportu NoweSrodkiTransportu
        {
            get
            {
                return this.noweSrodkiTransportuField;
            }
            set
            {
                this.noweSrodkiTransportuField = value;
            }
        }

        /// <remarks/>
        public sbyte P_23
        {
            get
            {
                return this.p_23Field;
            }
            set
            {
                this.p_23Field = value;
            }
        }

        /// <remarks/>
        public FakturaFAAdnotacjePMarzy PMarzy
        {
            get
            {
                return this.pMarzyField;
            }
            set
            {
                this.pMarzyField = value;
            }
        }
    }
}

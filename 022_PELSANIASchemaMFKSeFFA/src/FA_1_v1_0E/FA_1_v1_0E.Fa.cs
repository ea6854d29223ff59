// The rest of FA_1_v1_0E.cs, which breaks off after FakturaPodmiot2: the classes Faktura refers to
// (Podmiot3, PodmiotUpowazniony, Fa, Stopka) with the main data of the FA(1) schema.
namespace PELSANIA.Schema.MF.KSeF.FA.FA_1_v1_0E {
    using System.Xml.Serialization;

    /// <summary>
    /// Every optional value-type element has an XmlIgnore ...Specified companion. XmlSerializer
    /// writes the element only when that flag is true, and sets the flag to true when the element
    /// is read.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaPodmiot3 {
        public TKodyKrajowUE PrefiksPodmiotu { get; set; }
        [XmlIgnore] public bool PrefiksPodmiotuSpecified { get; set; }
        [XmlElement(DataType="token")] public string NrEORI { get; set; }
        public TPodmiot DaneIdentyfikacyjne { get; set; }
        public TAdres Adres { get; set; }
        public TAdres AdresKoresp { get; set; }
        [XmlElement(DataType="token")] public string Email { get; set; }
        /// <summary>
        /// An array with XmlElement writes one Telefon element per entry, with no wrapper element;
        /// a null array writes none.
        /// </summary>
        [XmlElement("Telefon", DataType="token")] public string[] Telefon { get; set; }
        public TRolaPodmiotu Rola { get; set; }
        [XmlIgnore] public bool RolaSpecified { get; set; }
        public sbyte RolaInna { get; set; }
        [XmlIgnore] public bool RolaInnaSpecified { get; set; }
        [XmlElement(DataType="token")] public string OpisRoli { get; set; }
        /// <summary>
        /// Udzial and NrKlienta are independent optionals: UdzialSpecified gates the decimal, and a
        /// null NrKlienta is omitted.
        /// </summary>
        public decimal Udzial { get; set; }
        [XmlIgnore] public bool UdzialSpecified { get; set; }
        [XmlElement(DataType="token")] public string NrKlienta { get; set; }
    }

    /// <summary>
    /// Unlike FakturaPodmiot3, its identification is a TPodmiot1, and its email, phone and role use
    /// PU-suffixed element names.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaPodmiotUpowazniony {
        [XmlElement(DataType="token")] public string NrEORI { get; set; }
        public TPodmiot1 DaneIdentyfikacyjne { get; set; }
        public TAdres Adres { get; set; }
        public TAdres AdresKoresp { get; set; }
        [XmlElement(DataType="token")] public string EmailPU { get; set; }
        [XmlElement("TelefonPU", DataType="token")] public string[] TelefonPU { get; set; }
        /// <summary>
        /// Has no Specified flag, so it is always written.
        /// </summary>
        public TRolaPodmiotuUpowaznionego RolaPU { get; set; }
    }

    /// <summary>
    /// XmlSerializer writes elements in property declaration order, so moving a property moves its
    /// element in the output.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaFA {
        public TKodWaluty KodWaluty { get; set; }
        /// <summary>
        /// DataType="date" writes only the yyyy-MM-dd part. With no flag, an unset P_1 goes out as
        /// 0001-01-01.
        /// </summary>
        [XmlElement(DataType="date")] public System.DateTime P_1 { get; set; }
        [XmlElement(DataType="token")] public string P_1M { get; set; }
        [XmlElement(DataType="token")] public string P_2 { get; set; }
        /// <summary>
        /// Each entry becomes one WZ element; null writes none.
        /// </summary>
        [XmlElement("WZ", DataType="token")] public string[] WZ { get; set; }
        /// <summary>
        /// The element is chosen from Item's runtime type: a FakturaFAOkresFa gives OkresFa, and a
        /// DateTime gives P_6 as a date. Any other type makes serialization throw, and null writes
        /// neither.
        /// </summary>
        [XmlElement("OkresFa", typeof(FakturaFAOkresFa))]
        [XmlElement("P_6", typeof(System.DateTime), DataType="date")]
        public object Item { get; set; }
        /// <summary>
        /// Each P_13_x and P_14_x has its own flag, so one of a pair can be written without the
        /// other.
        /// </summary>
        public decimal P_13_1 { get; set; }
        [XmlIgnore] public bool P_13_1Specified { get; set; }
        public decimal P_14_1 { get; set; }
        [XmlIgnore] public bool P_14_1Specified { get; set; }
        public decimal P_13_2 { get; set; }
        [XmlIgnore] public bool P_13_2Specified { get; set; }
        public decimal P_14_2 { get; set; }
        [XmlIgnore] public bool P_14_2Specified { get; set; }
        public decimal P_13_3 { get; set; }
        [XmlIgnore] public bool P_13_3Specified { get; set; }
        public decimal P_14_3 { get; set; }
        [XmlIgnore] public bool P_14_3Specified { get; set; }
        public decimal P_13_6 { get; set; }
        [XmlIgnore] public bool P_13_6Specified { get; set; }
        public decimal P_13_7 { get; set; }
        [XmlIgnore] public bool P_13_7Specified { get; set; }
        /// <summary>
        /// Has no flag, so it is always written; an unset value goes out as 0.
        /// </summary>
        public decimal P_15 { get; set; }
        public FakturaFAAdnotacje Adnotacje { get; set; }
        public TRodzajFaktury RodzajFaktury { get; set; }
        [XmlElement(DataType="token")] public string PrzyczynaKorekty { get; set; }
        /// <summary>
        /// TypKorekty goes out only with TypKorektySpecified, while the strings beside it are
        /// omitted when null.
        /// </summary>
        public TTypKorekty TypKorekty { get; set; }
        [XmlIgnore] public bool TypKorektySpecified { get; set; }
        [XmlElement(DataType="token")] public string NrFaKorygowanej { get; set; }
        /// <summary>
        /// Written as repeated DodatkowyOpis elements in array order.
        /// </summary>
        [XmlElement("DodatkowyOpis")] public TKluczWartosc[] DodatkowyOpis { get; set; }
        public FakturaFAFaWiersze FaWiersze { get; set; }
        public FakturaFAPlatnosc Platnosc { get; set; }
    }

    /// <summary>
    /// Once OkresFa is chosen, both ends are written, since neither has a flag.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaFAOkresFa {
        [XmlElement(DataType="date")] public System.DateTime P_6_Od { get; set; }
        [XmlElement(DataType="date")] public System.DateTime P_6_Do { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaFAAdnotacje {
        /// <summary>
        /// P_16, P_17, P_18, P_18A and P_23 have no flags and are always written, as 0 if unset.
        /// P_19, P_19N, P_22N and P_PMarzyN need their flags.
        /// </summary>
        public sbyte P_16 { get; set; }
        public sbyte P_17 { get; set; }
        public sbyte P_18 { get; set; }
        public sbyte P_18A { get; set; }
        public sbyte P_19 { get; set; }
        [XmlIgnore] public bool P_19Specified { get; set; }
        /// <summary>
        /// A null string is omitted, so P_19A needs no flag.
        /// </summary>
        [XmlElement(DataType="token")] public string P_19A { get; set; }
        public sbyte P_19N { get; set; }
        [XmlIgnore] public bool P_19NSpecified { get; set; }
        public sbyte P_22N { get; set; }
        [XmlIgnore] public bool P_22NSpecified { get; set; }
        public sbyte P_23 { get; set; }
        public sbyte P_PMarzyN { get; set; }
        [XmlIgnore] public bool P_PMarzyNSpecified { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaFAFaWiersze {
        /// <summary>
        /// Nothing here keeps this text count equal to the number of FaWiersz entries; it is set
        /// separately.
        /// </summary>
        [XmlElement(DataType="integer")] public string LiczbaWierszyFaktury { get; set; }
        public decimal WartoscWierszyFaktury1 { get; set; }
        [XmlIgnore] public bool WartoscWierszyFaktury1Specified { get; set; }
        /// <summary>
        /// Each line becomes one FaWiersz element, in array order.
        /// </summary>
        [XmlElement("FaWiersz")] public FakturaFAFaWierszeFaWiersz[] FaWiersz { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaFAFaWierszeFaWiersz {
        /// <summary>
        /// Like LiczbaWierszyFaktury, the line number is kept as text, and the class does not
        /// assign it.
        /// </summary>
        [XmlElement(DataType="integer")] public string NrWierszaFa { get; set; }
        [XmlElement(DataType="token")] public string UU_ID { get; set; }
        [XmlElement(DataType="token")] public string P_7 { get; set; }
        [XmlElement(DataType="token")] public string Indeks { get; set; }
        [XmlElement(DataType="token")] public string PKWiU { get; set; }
        [XmlElement(DataType="token")] public string CN { get; set; }
        [XmlElement(DataType="token")] public string P_8A { get; set; }
        public decimal P_8B { get; set; }
        [XmlIgnore] public bool P_8BSpecified { get; set; }
        public decimal P_9A { get; set; }
        [XmlIgnore] public bool P_9ASpecified { get; set; }
        public decimal P_9B { get; set; }
        [XmlIgnore] public bool P_9BSpecified { get; set; }
        public decimal P_10 { get; set; }
        [XmlIgnore] public bool P_10Specified { get; set; }
        public decimal P_11 { get; set; }
        [XmlIgnore] public bool P_11Specified { get; set; }
        public decimal P_11A { get; set; }
        [XmlIgnore] public bool P_11ASpecified { get; set; }
        /// <summary>
        /// An unset P_12 holds Item23, the enum's value 0, so P_12Specified alone decides whether a
        /// rate is written.
        /// </summary>
        public TStawkaPodatku P_12 { get; set; }
        [XmlIgnore] public bool P_12Specified { get; set; }
        public TGTU GTU { get; set; }
        [XmlIgnore] public bool GTUSpecified { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaFAPlatnosc {
        /// <summary>
        /// Zaplacono and DataZaplaty each need their own flag, so either can be written alone.
        /// </summary>
        public sbyte Zaplacono { get; set; }
        [XmlIgnore] public bool ZaplaconoSpecified { get; set; }
        [XmlElement(DataType="date")] public System.DateTime DataZaplaty { get; set; }
        [XmlIgnore] public bool DataZaplatySpecified { get; set; }
        /// <summary>
        /// Every entry is written as its own date-only TerminPlatnosci element.
        /// </summary>
        [XmlElement("TerminPlatnosci", DataType="date")] public System.DateTime[] TerminPlatnosci { get; set; }
        /// <summary>
        /// FormaPlatnosci is a byte gated by FormaPlatnosciSpecified; values outside the schema's
        /// range are not checked here.
        /// </summary>
        public byte FormaPlatnosci { get; set; }
        [XmlIgnore] public bool FormaPlatnosciSpecified { get; set; }
        /// <summary>
        /// Each account becomes one RachunekBankowy element; null writes none.
        /// </summary>
        [XmlElement("RachunekBankowy")] public TRachunekBankowy[] RachunekBankowy { get; set; }
    }

    /// <summary>
    /// Both lists are repeated elements, and a null list leaves its elements out entirely.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaStopka {
        [XmlElement("Informacje")] public FakturaStopkaInformacje[] Informacje { get; set; }
        [XmlElement("Rejestry")] public FakturaStopkaRejestry[] Rejestry { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaStopkaInformacje {
        /// <summary>
        /// A null StopkaFaktury is omitted, which leaves an empty Informacje element.
        /// </summary>
        [XmlElement(DataType="token")] public string StopkaFaktury { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public class FakturaStopkaRejestry {
        /// <summary>
        /// Each null string among these four is omitted on its own, so a Rejestry element may carry
        /// any subset.
        /// </summary>
        [XmlElement(DataType="token")] public string PelnaNazwa { get; set; }
        [XmlElement(DataType="token")] public string KRS { get; set; }
        [XmlElement(DataType="token")] public string REGON { get; set; }
        [XmlElement(DataType="token")] public string BDO { get; set; }
    }
}

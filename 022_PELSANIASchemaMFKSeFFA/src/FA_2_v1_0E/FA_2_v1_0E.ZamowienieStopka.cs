/*
 * Holds plain data classes that System.Xml.Serialization's XmlSerializer maps to and from elements
 * in the namespace named on each type: one order line with its identifiers, codes, quantities,
 * amounts and tax markers, and a footer of repeated free-text and registry entries. Nothing is
 * computed here; every member is a field behind a pass-through property, so all checking is left
 * to the serializer and to the schema. Value-typed members are paired with a bool Specified flag
 * that decides whether their element is written at all, while string and array members are left
 * out when null. FakturaStopka nests the other two footer classes as arrays.
 */
namespace PELSANIA.Schema.MF.KSeF.FA.FA_2_v1_0E {
    
    /// <summary>
    /// AnonymousType=true ties the class to a type declared inline in the schema, so the serializer
    /// writes no type name for it and it is reached only through its containing element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaFAZamowienieZamowienieWiersz {
        
        /// <summary>
        /// Strings need no Specified flag: a null value leaves its element out, while an empty
        /// string still writes an empty element.
        /// </summary>
        private string nrWierszaZamField;
        
        private string uU_IDZField;
        
        private string p_7ZField;
        
        private string indeksZField;
        
        private string gTINZField;
        
        private string pKWiUZField;
        
        private string cNZField;
        
        private string pKOBZField;
        
        private string p_8AZField;
        
        /// <summary>
        /// A decimal cannot be null, so presence is carried by the paired flag: setting P_8BZ to 5
        /// with P_8BZFieldSpecified left false writes no P_8BZ element, and reading a document that
        /// contains the element sets the flag to true.
        /// </summary>
        private decimal p_8BZField;
        
        private bool p_8BZFieldSpecified;
        
        private decimal p_9AZField;
        
        private bool p_9AZFieldSpecified;
        
        private decimal p_11NettoZField;
        
        private bool p_11NettoZFieldSpecified;
        
        private decimal p_11VatZField;
        
        private bool p_11VatZFieldSpecified;
        
        /// <summary>
        /// The enum is written by its member name, and only while the paired flag is true.
        /// </summary>
        private TStawkaPodatku p_12ZField;
        
        private bool p_12ZFieldSpecified;
        
        /// <summary>
        /// Kept apart from P_12Z with its own flag, so both, either or neither of the two can
        /// appear on one line.
        /// </summary>
        private decimal p_12Z_XIIField;
        
        private bool p_12Z_XIIFieldSpecified;
        
        /// <summary>
        /// sbyte holds -128 to 127, so a text value outside that range fails when the document is
        /// read.
        /// </summary>
        private sbyte p_12Z_Zal_15Field;
        
        private bool p_12Z_Zal_15FieldSpecified;

        private TGTU gTUZField;
        
        private bool gTUZFieldSpecified;
        
        private TOznaczenieProceduryZ proceduraZField;
        
        private bool proceduraZFieldSpecified;
        
        private decimal kwotaAkcyzyZField;
        
        private bool kwotaAkcyzyZFieldSpecified;
        
        private sbyte stanPrzedZField;
        
        private bool stanPrzedZFieldSpecified;
        
        /// <summary>
        /// Elements are written following these properties, so reordering them can change the order
        /// of elements in the output against the schema's sequence.
        /// </summary>
        public string NrWierszaZam {
            get {
                return this.nrWierszaZamField;
            }
            set {
                this.nrWierszaZamField = value;
            }
        }
        
        public string UU_IDZ {
            get {
                return this.uU_IDZField;
            }
            set {
                this.uU_IDZField = value;
            }
        }
        
        public string P_7Z {
            get {
                return this.p_7ZField;
            }
            set {
                this.p_7ZField = value;
            }
        }
        
        public string IndeksZ {
            get {
                return this.indeksZField;
            }
            set {
                this.indeksZField = value;
            }
        }
        
        public string GTINZ {
            get {
                return this.gTINZField;
            }
            set {
                this.gTINZField = value;
            }
        }
        
        public string PKWiUZ {
            get {
                return this.pKWiUZField;
            }
            set {
                this.pKWiUZField = value;
            }
        }
        
        public string CNZ {
            get {
                return this.cNZField;
            }
            set {
                this.cNZField = value;
            }
        }
        
        public string PKOBZ {
            get {
                return this.pKOBZField;
            }
            set {
                this.pKOBZField = value;
            }
        }
        
        public string P_8AZ {
            get {
                return this.p_8AZField;
            }
            set {
                this.p_8AZField = value;
            }
        }
        
        public decimal P_8BZ {
            get {
                return this.p_8BZField;
            }
            set {
                this.p_8BZField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML; the serializer links it to P_8BZ only
        /// through the name P_8BZ plus Specified, so renaming either side makes P_8BZ be written
        /// every time, even as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_8BZSpecified {
            get {
                return this.p_8BZFieldSpecified;
            }
            set {
                this.p_8BZFieldSpecified = value;
            }
        }
        
        public decimal P_9AZ {
            get {
                return this.p_9AZField;
            }
            set {
                this.p_9AZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_9AZSpecified {
            get {
                return this.p_9AZFieldSpecified;
            }
            set {
                this.p_9AZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The net and VAT amounts each have their own flag, so a net value can be written without
        /// the VAT value or the other way round.
        /// </summary>
        public decimal P_11NettoZ {
            get {
                return this.p_11NettoZField;
            }
            set {
                this.p_11NettoZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_11NettoZSpecified {
            get {
                return this.p_11NettoZFieldSpecified;
            }
            set {
                this.p_11NettoZFieldSpecified = value;
            }
        }
        
        public decimal P_11VatZ {
            get {
                return this.p_11VatZField;
            }
            set {
                this.p_11VatZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_11VatZSpecified {
            get {
                return this.p_11VatZFieldSpecified;
            }
            set {
                this.p_11VatZFieldSpecified = value;
            }
        }
        
        public TStawkaPodatku P_12Z {
            get {
                return this.p_12ZField;
            }
            set {
                this.p_12ZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_12ZSpecified {
            get {
                return this.p_12ZFieldSpecified;
            }
            set {
                this.p_12ZFieldSpecified = value;
            }
        }
        
        public decimal P_12Z_XII {
            get {
                return this.p_12Z_XIIField;
            }
            set {
                this.p_12Z_XIIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_12Z_XIISpecified {
            get {
                return this.p_12Z_XIIFieldSpecified;
            }
            set {
                this.p_12Z_XIIFieldSpecified = value;
            }
        }

        public sbyte P_12Z_Zal_15 {
            get {
                return this.p_12Z_Zal_15Field;
            }
            set {
                this.p_12Z_Zal_15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_12Z_Zal_15Specified {
            get {
                return this.p_12Z_Zal_15FieldSpecified;
            }
            set {
                this.p_12Z_Zal_15FieldSpecified = value;
            }
        }     

        /// <summary>
        /// Same pairing as P_12Z: GTUZ is only written when GTUZSpecified is true, whatever enum
        /// value it holds.
        /// </summary>
        public TGTU GTUZ {
            get {
                return this.gTUZField;
            }
            set {
                this.gTUZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GTUZSpecified {
            get {
                return this.gTUZFieldSpecified;
            }
            set {
                this.gTUZFieldSpecified = value;
            }
        }
        
        public TOznaczenieProceduryZ ProceduraZ {
            get {
                return this.proceduraZField;
            }
            set {
                this.proceduraZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProceduraZSpecified {
            get {
                return this.proceduraZFieldSpecified;
            }
            set {
                this.proceduraZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// decimal holds amounts such as 0.1 exactly, without the binary rounding a double would
        /// add.
        /// </summary>
        public decimal KwotaAkcyzyZ {
            get {
                return this.kwotaAkcyzyZField;
            }
            set {
                this.kwotaAkcyzyZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaAkcyzyZSpecified {
            get {
                return this.kwotaAkcyzyZFieldSpecified;
            }
            set {
                this.kwotaAkcyzyZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// As with the other value members, leaving StanPrzedZSpecified false omits the element
        /// even when StanPrzedZ is non-zero.
        /// </summary>
        public sbyte StanPrzedZ {
            get {
                return this.stanPrzedZField;
            }
            set {
                this.stanPrzedZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StanPrzedZSpecified {
            get {
                return this.stanPrzedZFieldSpecified;
            }
            set {
                this.stanPrzedZFieldSpecified = value;
            }
        }
    }
    
    /// <summary>
    /// A null array omits its element entirely. Each item is written as its own Informacje or
    /// Rejestry element, as the schema repeats them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaStopka {
        
        private FakturaStopkaInformacje[] informacjeField;
        
        private FakturaStopkaRejestry[] rejestryField;
        
        /// <summary>
        /// An empty array, like a null one, writes no Informacje elements, since there is no
        /// wrapper element to hold them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Informacje")]
        public FakturaStopkaInformacje[] Informacje {
            get {
                return this.informacjeField;
            }
            set {
                this.informacjeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Rejestry")]
        public FakturaStopkaRejestry[] Rejestry {
            get {
                return this.rejestryField;
            }
            set {
                this.rejestryField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaStopkaInformacje {
        
        /// <summary>
        /// A null value leaves the StopkaFaktury element out, so an entry built without text
        /// serializes as an empty Informacje element.
        /// </summary>
        private string stopkaFakturyField;
        
        public string StopkaFaktury {
            get {
                return this.stopkaFakturyField;
            }
            set {
                this.stopkaFakturyField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/")]
    public class FakturaStopkaRejestry {
        
        /// <summary>
        /// Each registry member is optional in the same way: an entry with only KRS set writes a
        /// Rejestry element holding just KRS, and one with nothing set writes an empty Rejestry
        /// element.
        /// </summary>
        private string pelnaNazwaField;
        
        private string kRSField;
        
        private string rEGONField;
        
        private string bDOField;
        
        public string PelnaNazwa {
            get {
                return this.pelnaNazwaField;
            }
            set {
                this.pelnaNazwaField = value;
            }
        }
        
        public string KRS {
            get {
                return this.kRSField;
            }
            set {
                this.kRSField = value;
            }
        }
        
        public string REGON {
            get {
                return this.rEGONField;
            }
            set {
                this.rEGONField = value;
            }
        }
        
        public string BDO {
            get {
                return this.bDOField;
            }
            set {
                this.bDOField = value;
            }
        }
    }
}

/*
 * Maps one stored document record and its child rows as a DevExpress XPO persistent object. It
 * holds header amounts in two parallel sets (base and _WAL, each with _PRZED_KOR and _ROZNICA
 * variants), plus dates, byte flags, codes and an unlimited-length text column. A new instance is
 * created for a FIRMA, shares that firm's Session, receives a fresh GUID and is linked into the
 * firm's association collection. Read-only non-persistent properties derive display values:
 * StatusDokumentu from whether any log child exists, and KwotaNetto, KwotaVat and KwotaBrutto by
 * picking the base or _WAL amount according to SYM_WAL. Deleting the object removes its row and,
 * through Aggregated, its child collections.
 */
using PELSANIA.RALSAVEL.Common.Base.ValueConverters;
using PELSANIA.RALSAVEL.Common.Model.Base;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters;
using DevExpress.Xpo;
using System;
using System.ComponentModel.DataAnnotations;
using AssociationAttribute = DevExpress.Xpo.AssociationAttribute;

namespace PELSANIA.RALSAVEL.Common.Model.BUF
{
    /// <summary>
    /// With deferred deletion turned off, XPO deletes the row physically instead of marking it as
    /// deleted, so a deleted document can't be recovered from the table. The Aggregated collections
    /// at the end of the class are deleted along with it.
    /// </summary>
    [DeferredDeletion(false)]
    public class BUF_DOKUMENT : XPCustomObjectEx
    {
        #region IsSelected

        private bool fIsSelected;
        [NonPersistent, Display(Name = "")]
        public bool IsSelected
        {
            get { return fIsSelected; }
            // Going through SetPropertyValue raises the property-changed notification, so a bound
            // list refreshes its checkbox when code toggles the value.
            set { SetPropertyValue(nameof(IsSelected), ref fIsSelected, value); }
        }

        #endregion

        #region StatusDokumentu

        /// <summary>
        /// Czy import dokumentów został wykonany poprawnie przez Bufor
        /// </summary>
        [NonPersistent]
        public StatusDokumentu StatusDokumentu
        {
            // Computed on every read and never stored. A single log child of any content makes the
            // document Error, and an empty log gives Ok. Reading Count makes XPO load
            // BufDokumentLog from the Session if it isn't loaded yet, so evaluating this for many
            // rows in a grid may issue one query per document.
            get
            {
                if (BufDokumentLog.Count > 0)
                    return StatusDokumentu.Error;
                return StatusDokumentu.Ok;
            }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// XPO uses this when it materialises rows, and the FIRMA constructor chains to it. A new
        /// Guid is assigned on every construction. For a row loaded from the database, XPO then
        /// overwrites GUID_DOKUMENTU with the stored value, so only brand-new documents keep the
        /// generated one.
        /// </summary>
        protected BUF_DOKUMENT(Session session) : base(session)
        {
            GUID_DOKUMENTU = Guid.NewGuid();
        }

        /// <summary>
        /// Chains to the Session constructor with the firm's own Session, so the document and its
        /// firm share one unit of work, which XPO requires for a reference between them. A null
        /// firma throws NullReferenceException when firma.Session is read, before anything is
        /// assigned. Setting ID_FIRMY also adds the document to the FIRMA side of the
        /// FIRMA-BUF_DOKUMENT association.
        /// </summary>
        public BUF_DOKUMENT(FIRMA firma) : this(firma.Session)
        {
            ID_FIRMY = firma;
        }

        /// <summary>
        /// XPO calls this only for newly created objects, not for loaded ones. It adds nothing, so
        /// initial values come from the constructors and the C# field defaults.
        /// </summary>
        public override void AfterConstruction() { base.AfterConstruction(); }

        #endregion

        #region NUMER

        /// <summary>
        /// AutoGenerateFilter = false keeps the column out of automatically built filter editors.
        /// No Size attribute is given, so XPO's default string length applies.
        /// </summary>
        string fNUMER;
        [Display(Name = "Numer", AutoGenerateFilter = false)]
        public string NUMER
        {
            get { return fNUMER; }
            set { SetPropertyValue(nameof(NUMER), ref fNUMER, value); }
        }

        #endregion

        #region KONTRAHENT_KLUCZ

        /// <summary>
        /// Free text with no link in this class to ID_KONTRAHENTA or EXT_ID_KONTRAHENTA, so keeping
        /// the three consistent is up to the code that fills the document.
        /// </summary>
        string fKONTRAHENT_KLUCZ;
        [Display(Name = "Kontrahent", AutoGenerateFilter = false)]
        public string KONTRAHENT_KLUCZ
        {
            get { return fKONTRAHENT_KLUCZ; }
            set { SetPropertyValue(nameof(KONTRAHENT_KLUCZ), ref fKONTRAHENT_KLUCZ, value); }
        }

        #endregion

        #region WARTOSC_NETTO

        /// <summary>
        /// Base-currency net amount, which KwotaNetto returns only when SYM_WAL is exactly "PLN".
        /// The {0:N} format adds group separators and the culture's default decimals; for example,
        /// 1234.5 shows as 1,234.50 under en-US.
        /// </summary>
        decimal fWARTOSC_NETTO;
        [Display(Name = "Netto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal WARTOSC_NETTO
        {
            get { return fWARTOSC_NETTO; }
            set { SetPropertyValue(nameof(WARTOSC_NETTO), ref fWARTOSC_NETTO, value); }
        }

        #endregion

        #region KWOTA_VAT

        /// <summary>
        /// Nothing here keeps KWOTA_VAT equal to WARTOSC_BRUTTO minus WARTOSC_NETTO; all three are
        /// stored exactly as assigned.
        /// </summary>
        decimal fKWOTA_VAT;
        [Display(Name = "VAT", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal KWOTA_VAT
        {
            get { return fKWOTA_VAT; }
            set { SetPropertyValue(nameof(KWOTA_VAT), ref fKWOTA_VAT, value); }
        }

        #endregion

        #region WARTOSC_BRUTTO

        /// <summary>
        /// Source of KwotaBrutto when SYM_WAL equals "PLN".
        /// </summary>
        decimal fWARTOSC_BRUTTO;
        [Display(Name = "Brutto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal WARTOSC_BRUTTO
        {
            get { return fWARTOSC_BRUTTO; }
            set { SetPropertyValue(nameof(WARTOSC_BRUTTO), ref fWARTOSC_BRUTTO, value); }
        }

        #endregion

        #region WARTOSC_NETTO_WAL

        /// <summary>
        /// Currency-side counterpart of WARTOSC_NETTO. KwotaNetto returns it for every SYM_WAL
        /// other than exactly "PLN", null included.
        /// </summary>
        decimal fWARTOSC_NETTO_WAL;
        [Display(Name = "Netto wal.", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal WARTOSC_NETTO_WAL
        {
            get { return fWARTOSC_NETTO_WAL; }
            set { SetPropertyValue(nameof(WARTOSC_NETTO_WAL), ref fWARTOSC_NETTO_WAL, value); }
        }

        #endregion

        #region KWOTA_VAT_WAL

        /// <summary>
        /// Returned by KwotaVat whenever SYM_WAL is not exactly "PLN".
        /// </summary>
        decimal fKWOTA_VAT_WAL;
        [Display(Name = "VAT wal.", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal KWOTA_VAT_WAL
        {
            get { return fKWOTA_VAT_WAL; }
            set { SetPropertyValue(nameof(KWOTA_VAT_WAL), ref fKWOTA_VAT_WAL, value); }
        }

        #endregion

        #region WARTOSC_BRUTTO_WAL

        /// <summary>
        /// Returned by KwotaBrutto whenever SYM_WAL is not exactly "PLN".
        /// </summary>
        decimal fWARTOSC_BRUTTO_WAL;
        [Display(Name = "Brutto wal.", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal WARTOSC_BRUTTO_WAL
        {
            get { return fWARTOSC_BRUTTO_WAL; }
            set { SetPropertyValue(nameof(WARTOSC_BRUTTO_WAL), ref fWARTOSC_BRUTTO_WAL, value); }
        }

        #endregion

        #region DATA_WYSTAWIENIA

        /// <summary>
        /// The ValueConverter translates on every load and save. The column therefore holds
        /// whatever storage type ClarionDateToDateTimeValueConverter produces, not necessarily a
        /// datetime, so raw SQL against it must use that representation. A new document holds
        /// DateTime.MinValue here until it is set.
        /// </summary>
        DateTime fDATA_WYSTAWIENIA;
        [Display(Name = "Wystawienia", AutoGenerateFilter = false), ValueConverter(typeof(ClarionDateToDateTimeValueConverter))]
        public DateTime DATA_WYSTAWIENIA
        {
            get { return fDATA_WYSTAWIENIA; }
            set { SetPropertyValue(nameof(DATA_WYSTAWIENIA), ref fDATA_WYSTAWIENIA, value); }
        }

        #endregion

        #region DATA_SPRZEDAZY

        /// <summary>
        /// Stored through the same converter as DATA_WYSTAWIENIA, with the same raw-column caveat.
        /// </summary>
        DateTime fDATA_SPRZEDAZY;
        [Display(Name = "Sprzedaży", AutoGenerateFilter = false), ValueConverter(typeof(ClarionDateToDateTimeValueConverter))]
        public DateTime DATA_SPRZEDAZY
        {
            get { return fDATA_SPRZEDAZY; }
            set { SetPropertyValue(nameof(DATA_SPRZEDAZY), ref fDATA_SPRZEDAZY, value); }
        }

        #endregion

        #region DATA_OTRZYMANIA

        /// <summary>
        /// Converted like the other DateTime dates above and not nullable, so an unset value is
        /// DateTime.MinValue rather than null.
        /// </summary>
        DateTime fDATA_OTRZYMANIA;
        [Display(Name = "Otrzymania", AutoGenerateFilter = false), ValueConverter(typeof(ClarionDateToDateTimeValueConverter))]
        public DateTime DATA_OTRZYMANIA
        {
            get { return fDATA_OTRZYMANIA; }
            set { SetPropertyValue(nameof(DATA_OTRZYMANIA), ref fDATA_OTRZYMANIA, value); }
        }

        #endregion

        #region TERMIN_PLATNOSCI

        /// <summary>
        /// Converted like the dates above, and also shown in the default layout under the caption
        /// Termin płatności.
        /// </summary>
        DateTime fTERMIN_PLATNOSCI;
        [Display(Name = "Termin płatności", AutoGenerateFilter = false), ValueConverter(typeof(ClarionDateToDateTimeValueConverter))]
        public DateTime TERMIN_PLATNOSCI
        {
            get { return fTERMIN_PLATNOSCI; }
            set { SetPropertyValue(nameof(TERMIN_PLATNOSCI), ref fTERMIN_PLATNOSCI, value); }
        }

        #endregion

        #region DATA_POTWIERDZENIA

        /// <summary>
        /// Unlike the other dates, this one has no converter and is nullable, so null means not set
        /// rather than a default DateTime. The "G" format shows the short date followed by the long
        /// time in the current culture.
        /// </summary>
        DateTime? fDATA_POTWIERDZENIA;
        [Display(Name = "Potwierdzenia", AutoGenerateFilter = false), DisplayFormat(DataFormatString = "G")]
        public DateTime? DATA_POTWIERDZENIA
        {
            get { return fDATA_POTWIERDZENIA; }
            set { SetPropertyValue(nameof(DATA_POTWIERDZENIA), ref fDATA_POTWIERDZENIA, value); }
        }

        #endregion

        #region UWAGI

        /// <summary>
        /// No Size attribute, so the default string length applies, unlike INFORMACJE_DODATKOWE and
        /// PRZYCZYNA_KOREKTY, which set 1000.
        /// </summary>
        string fUWAGI;
        [Display(Name = "Uwagi", AutoGenerateFilter = false)]
        public string UWAGI
        {
            get { return fUWAGI; }
            set { SetPropertyValue(nameof(UWAGI), ref fUWAGI, value); }
        }

        #endregion

        #region ID_BUF_DOKUMENT

        /// <summary>
        /// Key(true) makes XPO generate the key when the object is first saved. Until then a new
        /// document reports 0, so code must not rely on it as an identifier before committing;
        /// GUID_DOKUMENTU is available from construction instead.
        /// </summary>
        int fID_BUF_DOKUMENT;
        [DevExpress.Xpo.Key(true), Display(AutoGenerateField = false)]
        public int ID_BUF_DOKUMENT
        {
            get { return fID_BUF_DOKUMENT; }
            set { SetPropertyValue(nameof(ID_BUF_DOKUMENT), ref fID_BUF_DOKUMENT, value); }
        }

        #endregion

        #region LP

        /// <summary>
        /// Hidden from generated layouts. Nothing in this class assigns it, so it stays 0 unless
        /// set.
        /// </summary>
        int fLP;
        [Display(AutoGenerateField = false)]
        public int LP
        {
            get { return fLP; }
            set { SetPropertyValue(nameof(LP), ref fLP, value); }
        }

        #endregion

        #region PRG_KOD

        /// <summary>
        /// No ValueConverter is declared, unlike TYP or KIERUNEK_SYS, so XPO stores ProductCodeId
        /// with its default mapping for that type.
        /// </summary>
        ProductCodeId fPRG_KOD;
        [Display(AutoGenerateField = false)]
        public ProductCodeId PRG_KOD
        {
            get { return fPRG_KOD; }
            set { SetPropertyValue(nameof(PRG_KOD), ref fPRG_KOD, value); }
        }

        #endregion

        #region GUID_DOKUMENTU

        /// <summary>
        /// Assigned in the protected constructor, so it exists before the database key does and can
        /// identify an unsaved document.
        /// </summary>
        Guid fGUID_DOKUMENTU;
        [Display(AutoGenerateField = false)]
        public Guid GUID_DOKUMENTU
        {
            get { return fGUID_DOKUMENTU; }
            set { SetPropertyValue(nameof(GUID_DOKUMENTU), ref fGUID_DOKUMENTU, value); }
        }

        #endregion

        #region ID_DOKUMENTU

        /// <summary>
        /// A separate value from the generated key ID_BUF_DOKUMENT; nothing in this class assigns
        /// it.
        /// </summary>
        int fID_DOKUMENTU;
        [Display(AutoGenerateField = false)]
        public int ID_DOKUMENTU
        {
            get { return fID_DOKUMENTU; }
            set { SetPropertyValue(nameof(ID_DOKUMENTU), ref fID_DOKUMENTU, value); }
        }

        #endregion

        #region BUF_XML_DOKUMENT

        /// <summary>
        /// Size(-1) maps to an unlimited-length text column, so XPO applies no length limit to this
        /// value.
        /// </summary>
        string fBUF_XML_DOKUMENT;
        [Display(AutoGenerateField = false), Size(-1)]
        public string BUF_XML_DOKUMENT
        {
            get { return fBUF_XML_DOKUMENT; }
            set { SetPropertyValue(nameof(BUF_XML_DOKUMENT), ref fBUF_XML_DOKUMENT, value); }
        }

        #endregion

        #region WE_WY

        /// <summary>
        /// The column default of 0 matches the value a new object holds in memory, since a C# enum
        /// field also starts at 0.
        /// </summary>
        WejscieWyjscie fWE_WY;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public WejscieWyjscie WE_WY
        {
            get { return fWE_WY; }
            set { SetPropertyValue(nameof(WE_WY), ref fWE_WY, value); }
        }

        #endregion

        #region ARCHIWALNY

        /// <summary>
        /// Kept as a byte rather than a bool, so any value from 0 to 255 can be stored. The column
        /// default and a new object's value are both 0.
        /// </summary>
        byte fARCHIWALNY;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public byte ARCHIWALNY
        {
            get { return fARCHIWALNY; }
            set { SetPropertyValue(nameof(ARCHIWALNY), ref fARCHIWALNY, value); }
        }

        #endregion

        #region DATA_DUPLIKATU

        /// <summary>
        /// Despite the name, this is an Int32 with no converter, unlike the DateTime dates above,
        /// so callers receive the raw stored integer.
        /// </summary>
        Int32 fDATA_DUPLIKATU;
        [Display(AutoGenerateField = false)]
        public Int32 DATA_DUPLIKATU
        {
            get { return fDATA_DUPLIKATU; }
            set { SetPropertyValue(nameof(DATA_DUPLIKATU), ref fDATA_DUPLIKATU, value); }
        }

        #endregion

        #region DATA_CZAS

        /// <summary>
        /// The getdate() default belongs to the database column. A new object in memory holds
        /// DateTime.MinValue here until a value is assigned.
        /// </summary>
        DateTime fDATA_CZAS;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("(getdate())")]
        public DateTime DATA_CZAS
        {
            get { return fDATA_CZAS; }
            set { SetPropertyValue(nameof(DATA_CZAS), ref fDATA_CZAS, value); }
        }

        #endregion

        #region TYP

        /// <summary>
        /// Nullable, so null stands for no type. The converter maps between the enum and its stored
        /// form on every load and save.
        /// </summary>
        TypDokumentu? fTYP;
        [Display(AutoGenerateField = false), ValueConverter(typeof(TypDokumentuToEnumValueConverter))]
        public TypDokumentu? TYP
        {
            get { return fTYP; }
            set { SetPropertyValue(nameof(TYP), ref fTYP, value); }
        }

        #endregion

        #region KIERUNEK_SYS

        /// <summary>
        /// Not nullable, so a new document starts at the enum's zero value, while the column's
        /// database default is the literal passed to ColumnDbDefaultValue; the converter maps
        /// between the two forms. The Name Rodzaj is set, but AutoGenerateField = false still hides
        /// the field from generated layouts.
        /// </summary>
        KierunekDokumentu fKIERUNEK_SYS;
        [Display(Name = "Rodzaj", AutoGenerateField = false), ColumnDbDefaultValue("('z')"), ValueConverter(typeof(KierunekDokumentuToEnumValueConverter))]
        public KierunekDokumentu KIERUNEK_SYS
        {
            get { return fKIERUNEK_SYS; }
            set { SetPropertyValue(nameof(KIERUNEK_SYS), ref fKIERUNEK_SYS, value); }
        }

        #endregion

        #region SYGNATURA

        /// <summary>
        /// Size(5) caps the stored text at five characters, so every stored form produced by
        /// SygnaturaDokumentuToEnumValueConverter has to fit in that length.
        /// </summary>
        SygnaturaDokumentu? fSYGNATURA;
        [Display(AutoGenerateField = false), Size(5), ValueConverter(typeof(SygnaturaDokumentuToEnumValueConverter))]
        public SygnaturaDokumentu? SYGNATURA
        {
            get { return fSYGNATURA; }
            set { SetPropertyValue(nameof(SYGNATURA), ref fSYGNATURA, value); }
        }

        #endregion

        #region SYGNATURA_SYS

        /// <summary>
        /// A plain string with the same five-character limit; nothing here keeps it in step with
        /// SYGNATURA.
        /// </summary>
        string fSYGNATURA_SYS;
        [Display(AutoGenerateField = false), Size(5)]
        public string SYGNATURA_SYS
        {
            get { return fSYGNATURA_SYS; }
            set { SetPropertyValue(nameof(SYGNATURA_SYS), ref fSYGNATURA_SYS, value); }
        }

        #endregion

        #region KOREKTA

        /// <summary>
        /// A byte flag with a column default of 0, matching a new object's in-memory value.
        /// </summary>
        byte fKOREKTA;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public byte KOREKTA
        {
            get { return fKOREKTA; }
            set { SetPropertyValue(nameof(KOREKTA), ref fKOREKTA, value); }
        }

        #endregion

        #region KOD_STATUSU

        /// <summary>
        /// An auto-property, so assignments bypass SetPropertyValue and raise no change
        /// notification; bound views aren't told of new values.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string KOD_STATUSU { get; set; }

        #endregion

        #region ID_KONTRAHENTA

        /// <summary>
        /// Identifiers here are mostly decimal. Copying one into an int such as ID_PLATNIKA needs
        /// an explicit cast, which throws OverflowException for values outside int's range.
        /// </summary>
        decimal fID_KONTRAHENTA;
        [Display(AutoGenerateField = false)]
        public decimal ID_KONTRAHENTA
        {
            get { return fID_KONTRAHENTA; }
            set { SetPropertyValue(nameof(ID_KONTRAHENTA), ref fID_KONTRAHENTA, value); }
        }

        #endregion

        #region ID_PLATNIKA

        /// <summary>
        /// An int auto-property like KOD_STATUSU: no change notification is raised on assignment,
        /// and the type differs from the decimal identifiers around it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public int ID_PLATNIKA { get; set; }

        #endregion

        #region ID_MAGAZYNU

        /// <summary>
        /// A decimal identifier with no column default, so unset values stay 0 in memory.
        /// </summary>
        decimal fID_MAGAZYNU;
        [Display(AutoGenerateField = false)]
        public decimal ID_MAGAZYNU
        {
            get { return fID_MAGAZYNU; }
            set { SetPropertyValue(nameof(ID_MAGAZYNU), ref fID_MAGAZYNU, value); }
        }

        #endregion

        #region EXT_ID_KONTRAHENTA

        /// <summary>
        /// A string counterpart to the decimal ID_KONTRAHENTA; nothing here converts between them.
        /// </summary>
        string fEXT_ID_KONTRAHENTA;
        [Display(AutoGenerateField = false)]
        public string EXT_ID_KONTRAHENTA
        {
            get { return fEXT_ID_KONTRAHENTA; }
            set { SetPropertyValue(nameof(EXT_ID_KONTRAHENTA), ref fEXT_ID_KONTRAHENTA, value); }
        }

        #endregion

        #region ID_UZYTKOWNIKA

        /// <summary>
        /// A decimal identifier, hidden from generated layouts and never assigned in this class.
        /// </summary>
        decimal fID_UZYTKOWNIKA;
        [Display(AutoGenerateField = false)]
        public decimal ID_UZYTKOWNIKA
        {
            get { return fID_UZYTKOWNIKA; }
            set { SetPropertyValue(nameof(ID_UZYTKOWNIKA), ref fID_UZYTKOWNIKA, value); }
        }

        #endregion

        #region WARTOSC_NETTO_PRZED_KOR

        /// <summary>
        /// The first of six pre-correction amounts, each with a column default of 0. Nothing in
        /// this class copies the current amounts into them; they hold exactly what is assigned.
        /// </summary>
        decimal fWARTOSC_NETTO_PRZED_KOR;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal WARTOSC_NETTO_PRZED_KOR
        {
            get { return fWARTOSC_NETTO_PRZED_KOR; }
            set { SetPropertyValue(nameof(WARTOSC_NETTO_PRZED_KOR), ref fWARTOSC_NETTO_PRZED_KOR, value); }
        }

        #endregion

        #region WARTOSC_BRUTTO_PRZED_KOR

        /// <summary>
        /// Defaults to 0 like the other _PRZED_KOR amounts.
        /// </summary>
        decimal fWARTOSC_BRUTTO_PRZED_KOR;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal WARTOSC_BRUTTO_PRZED_KOR
        {
            get { return fWARTOSC_BRUTTO_PRZED_KOR; }
            set { SetPropertyValue(nameof(WARTOSC_BRUTTO_PRZED_KOR), ref fWARTOSC_BRUTTO_PRZED_KOR, value); }
        }

        #endregion

        #region KWOTA_VAT_PRZED_KOR

        decimal fKWOTA_VAT_PRZED_KOR;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal KWOTA_VAT_PRZED_KOR
        {
            get { return fKWOTA_VAT_PRZED_KOR; }
            set { SetPropertyValue(nameof(KWOTA_VAT_PRZED_KOR), ref fKWOTA_VAT_PRZED_KOR, value); }
        }

        #endregion

        #region WARTOSC_NETTO_WAL_PRZED_KOR

        /// <summary>
        /// The currency-side pre-correction amounts mirror the base ones, with the same default of
        /// 0.
        /// </summary>
        decimal fWARTOSC_NETTO_WAL_PRZED_KOR;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal WARTOSC_NETTO_WAL_PRZED_KOR
        {
            get { return fWARTOSC_NETTO_WAL_PRZED_KOR; }
            set { SetPropertyValue(nameof(WARTOSC_NETTO_WAL_PRZED_KOR), ref fWARTOSC_NETTO_WAL_PRZED_KOR, value); }
        }

        #endregion

        #region WARTOSC_BRUTTO_WAL_PRZED_KOR

        decimal fWARTOSC_BRUTTO_WAL_PRZED_KOR;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal WARTOSC_BRUTTO_WAL_PRZED_KOR
        {
            get { return fWARTOSC_BRUTTO_WAL_PRZED_KOR; }
            set { SetPropertyValue(nameof(WARTOSC_BRUTTO_WAL_PRZED_KOR), ref fWARTOSC_BRUTTO_WAL_PRZED_KOR, value); }
        }

        #endregion

        #region KWOTA_VAT_WAL_PRZED_KOR

        decimal fKWOTA_VAT_WAL_PRZED_KOR;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal KWOTA_VAT_WAL_PRZED_KOR
        {
            get { return fKWOTA_VAT_WAL_PRZED_KOR; }
            set { SetPropertyValue(nameof(KWOTA_VAT_WAL_PRZED_KOR), ref fKWOTA_VAT_WAL_PRZED_KOR, value); }
        }

        #endregion

        #region WARTOSC_NETTO_ROZNICA

        /// <summary>
        /// The six _ROZNICA amounts have no ColumnDbDefaultValue, unlike the _PRZED_KOR ones.
        /// Nothing here computes them from the current and pre-correction amounts; they are stored
        /// as assigned.
        /// </summary>
        decimal fWARTOSC_NETTO_ROZNICA;
        [Display(AutoGenerateField = false)]
        public decimal WARTOSC_NETTO_ROZNICA
        {
            get { return fWARTOSC_NETTO_ROZNICA; }
            set { SetPropertyValue(nameof(WARTOSC_NETTO_ROZNICA), ref fWARTOSC_NETTO_ROZNICA, value); }
        }

        #endregion

        #region WARTOSC_BRUTTO_ROZNICA

        decimal fWARTOSC_BRUTTO_ROZNICA;
        [Display(AutoGenerateField = false)]
        public decimal WARTOSC_BRUTTO_ROZNICA
        {
            get { return fWARTOSC_BRUTTO_ROZNICA; }
            set { SetPropertyValue(nameof(WARTOSC_BRUTTO_ROZNICA), ref fWARTOSC_BRUTTO_ROZNICA, value); }
        }

        #endregion

        #region KWOTA_VAT_ROZNICA

        decimal fKWOTA_VAT_ROZNICA;
        [Display(AutoGenerateField = false)]
        public decimal KWOTA_VAT_ROZNICA
        {
            get { return fKWOTA_VAT_ROZNICA; }
            set { SetPropertyValue(nameof(KWOTA_VAT_ROZNICA), ref fKWOTA_VAT_ROZNICA, value); }
        }

        #endregion

        #region WARTOSC_NETTO_WAL_ROZNICA

        /// <summary>
        /// The currency-side differences, like the base ones, are stored as assigned, with no
        /// default.
        /// </summary>
        decimal fWARTOSC_NETTO_WAL_ROZNICA;
        [Display(AutoGenerateField = false)]
        public decimal WARTOSC_NETTO_WAL_ROZNICA
        {
            get { return fWARTOSC_NETTO_WAL_ROZNICA; }
            set { SetPropertyValue(nameof(WARTOSC_NETTO_WAL_ROZNICA), ref fWARTOSC_NETTO_WAL_ROZNICA, value); }
        }

        #endregion

        #region WARTOSC_BRUTTO_WAL_ROZNICA

        decimal fWARTOSC_BRUTTO_WAL_ROZNICA;
        [Display(AutoGenerateField = false)]
        public decimal WARTOSC_BRUTTO_WAL_ROZNICA
        {
            get { return fWARTOSC_BRUTTO_WAL_ROZNICA; }
            set { SetPropertyValue(nameof(WARTOSC_BRUTTO_WAL_ROZNICA), ref fWARTOSC_BRUTTO_WAL_ROZNICA, value); }
        }

        #endregion

        #region KWOTA_VAT_WAL_ROZNICA

        decimal fKWOTA_VAT_WAL_ROZNICA;
        [Display(AutoGenerateField = false)]
        public decimal KWOTA_VAT_WAL_ROZNICA
        {
            get { return fKWOTA_VAT_WAL_ROZNICA; }
            set { SetPropertyValue(nameof(KWOTA_VAT_WAL_ROZNICA), ref fKWOTA_VAT_WAL_ROZNICA, value); }
        }

        #endregion

        #region SYM_WAL

        /// <summary>
        /// The only property given an explicit display Order. An exact, case-sensitive comparison
        /// with "PLN" decides which amount set KwotaNetto, KwotaVat and KwotaBrutto return, so
        /// "pln" or "PLN " with a trailing space select the _WAL amounts.
        /// </summary>
        string fSYM_WAL;
        [Display(Name = "Waluta", Order = 5), ColumnDbDefaultValue("('')")]
        public string SYM_WAL
        {
            get { return fSYM_WAL; }
            set { SetPropertyValue(nameof(SYM_WAL), ref fSYM_WAL, value); }
        }

        #endregion

        #region RABAT_PROCENT

        /// <summary>
        /// Percent and amount are independent columns. Nothing here derives one from the other or
        /// applies either to the totals.
        /// </summary>
        decimal fRABAT_PROCENT;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal RABAT_PROCENT
        {
            get { return fRABAT_PROCENT; }
            set { SetPropertyValue(nameof(RABAT_PROCENT), ref fRABAT_PROCENT, value); }
        }

        #endregion

        #region RABAT_KWOTA

        decimal fRABAT_KWOTA;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal RABAT_KWOTA
        {
            get { return fRABAT_KWOTA; }
            set { SetPropertyValue(nameof(RABAT_KWOTA), ref fRABAT_KWOTA, value); }
        }

        #endregion

        #region ZALICZKOWY

        /// <summary>
        /// Like the other byte flags that follow, this one defaults to 0 both in the column and in
        /// a new object.
        /// </summary>
        byte fZALICZKOWY;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public byte ZALICZKOWY
        {
            get { return fZALICZKOWY; }
            set { SetPropertyValue(nameof(ZALICZKOWY), ref fZALICZKOWY, value); }
        }

        #endregion

        #region METODA_KASOWA

        byte fMETODA_KASOWA;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public byte METODA_KASOWA
        {
            get { return fMETODA_KASOWA; }
            set { SetPropertyValue(nameof(METODA_KASOWA), ref fMETODA_KASOWA, value); }
        }

        #endregion

        #region PP

        byte fPP;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public byte PP
        {
            get { return fPP; }
            set { SetPropertyValue(nameof(PP), ref fPP, value); }
        }

        #endregion

        #region MARZOWY

        byte fMARZOWY;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public byte MARZOWY
        {
            get { return fMARZOWY; }
            set { SetPropertyValue(nameof(MARZOWY), ref fMARZOWY, value); }
        }

        #endregion

        #region TROJSTRONNY

        byte fTROJSTRONNY;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public byte TROJSTRONNY
        {
            get { return fTROJSTRONNY; }
            set { SetPropertyValue(nameof(TROJSTRONNY), ref fTROJSTRONNY, value); }
        }

        #endregion

        #region FORMA_PLATNOSCI

        /// <summary>
        /// The column default is the literal 'przelew', but a new object in memory holds null here
        /// until assigned, and XPO saves that value.
        /// </summary>
        string fFORMA_PLATNOSCI;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("('przelew')")]
        public string FORMA_PLATNOSCI
        {
            get { return fFORMA_PLATNOSCI; }
            set { SetPropertyValue(nameof(FORMA_PLATNOSCI), ref fFORMA_PLATNOSCI, value); }
        }

        #endregion

        #region PRZYCZYNA_KOREKTY

        /// <summary>
        /// Size(1000) limits the stored length of the text.
        /// </summary>
        string fPRZYCZYNA_KOREKTY;
        [Display(AutoGenerateField = false), Size(1000)]
        public string PRZYCZYNA_KOREKTY
        {
            get { return fPRZYCZYNA_KOREKTY; }
            set { SetPropertyValue(nameof(PRZYCZYNA_KOREKTY), ref fPRZYCZYNA_KOREKTY, value); }
        }

        #endregion

        #region ID_DOKUMENTU_PRZED_KOR

        /// <summary>
        /// A decimal reference with a column default of 0, grouped by name with
        /// NUMER_DOKUMENTU_PRZED_KOR and DATA_DOKUMENTU_PRZED_KOR.
        /// </summary>
        decimal fID_DOKUMENTU_PRZED_KOR;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal ID_DOKUMENTU_PRZED_KOR
        {
            get { return fID_DOKUMENTU_PRZED_KOR; }
            set { SetPropertyValue(nameof(ID_DOKUMENTU_PRZED_KOR), ref fID_DOKUMENTU_PRZED_KOR, value); }
        }

        #endregion

        #region NUMER_DOKUMENTU_PRZED_KOR

        string fNUMER_DOKUMENTU_PRZED_KOR;
        [Display(AutoGenerateField = false)]
        public string NUMER_DOKUMENTU_PRZED_KOR
        {
            get { return fNUMER_DOKUMENTU_PRZED_KOR; }
            set { SetPropertyValue(nameof(NUMER_DOKUMENTU_PRZED_KOR), ref fNUMER_DOKUMENTU_PRZED_KOR, value); }
        }

        #endregion

        #region DATA_DOKUMENTU_PRZED_KOR

        /// <summary>
        /// A plain int with no converter, like DATA_DUPLIKATU, so its date encoding isn't
        /// interpreted here.
        /// </summary>
        int fDATA_DOKUMENTU_PRZED_KOR;
        [Display(AutoGenerateField = false)]
        public int DATA_DOKUMENTU_PRZED_KOR
        {
            get { return fDATA_DOKUMENTU_PRZED_KOR; }
            set { SetPropertyValue(nameof(DATA_DOKUMENTU_PRZED_KOR), ref fDATA_DOKUMENTU_PRZED_KOR, value); }
        }

        #endregion

        #region SUMOWANIE

        /// <summary>
        /// Size(10) limits this text to ten characters.
        /// </summary>
        string fSUMOWANIE;
        [Display(AutoGenerateField = false), Size(10)]
        public string SUMOWANIE
        {
            get { return fSUMOWANIE; }
            set { SetPropertyValue(nameof(SUMOWANIE), ref fSUMOWANIE, value); }
        }

        #endregion

        #region RODZAJ_TRANSAKCJI_HANDLOWEJ

        /// <summary>
        /// Both transaction-kind strings are limited to 250 characters.
        /// </summary>
        string fRODZAJ_TRANSAKCJI_HANDLOWEJ;
        [Display(AutoGenerateField = false), Size(250)]
        public string RODZAJ_TRANSAKCJI_HANDLOWEJ
        {
            get { return fRODZAJ_TRANSAKCJI_HANDLOWEJ; }
            set { SetPropertyValue(nameof(RODZAJ_TRANSAKCJI_HANDLOWEJ), ref fRODZAJ_TRANSAKCJI_HANDLOWEJ, value); }
        }

        #endregion

        #region RODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR

        string fRODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR;
        [Display(AutoGenerateField = false), Size(250)]
        public string RODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR
        {
            get { return fRODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR; }
            set { SetPropertyValue(nameof(RODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR), ref fRODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR, value); }
        }

        #endregion

        #region ODLOZONY_SKUTEK_MAGAZYNOWY

        /// <summary>
        /// Unlike most byte flags, this one has no column default.
        /// </summary>
        byte fODLOZONY_SKUTEK_MAGAZYNOWY;
        [Display(AutoGenerateField = false)]
        public byte ODLOZONY_SKUTEK_MAGAZYNOWY
        {
            get { return fODLOZONY_SKUTEK_MAGAZYNOWY; }
            set { SetPropertyValue(nameof(ODLOZONY_SKUTEK_MAGAZYNOWY), ref fODLOZONY_SKUTEK_MAGAZYNOWY, value); }
        }

        #endregion

        #region INFORMACJE_DODATKOWE

        string fINFORMACJE_DODATKOWE;
        [Display(AutoGenerateField = false), Size(1000)]
        public string INFORMACJE_DODATKOWE
        {
            get { return fINFORMACJE_DODATKOWE; }
            set { SetPropertyValue(nameof(INFORMACJE_DODATKOWE), ref fINFORMACJE_DODATKOWE, value); }
        }

        #endregion

        #region ID_RACHUNKU

        /// <summary>
        /// Defaults to 0 in the column, the same as a new object's value.
        /// </summary>
        decimal fID_RACHUNKU;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal ID_RACHUNKU
        {
            get { return fID_RACHUNKU; }
            set { SetPropertyValue(nameof(ID_RACHUNKU), ref fID_RACHUNKU, value); }
        }

        #endregion

        #region ID_MIEJSCA_DOSTAWY

        decimal fID_MIEJSCA_DOSTAWY;
        [Display(AutoGenerateField = false), ColumnDbDefaultValue("((0))")]
        public decimal ID_MIEJSCA_DOSTAWY
        {
            get { return fID_MIEJSCA_DOSTAWY; }
            set { SetPropertyValue(nameof(ID_MIEJSCA_DOSTAWY), ref fID_MIEJSCA_DOSTAWY, value); }
        }

        #endregion

        #region ID_FORMY_DOSTAWY

        /// <summary>
        /// Unlike ID_RACHUNKU and ID_MIEJSCA_DOSTAWY, this one has no column default.
        /// </summary>
        decimal fID_FORMY_DOSTAWY;
        [Display(AutoGenerateField = false)]
        public decimal ID_FORMY_DOSTAWY
        {
            get { return fID_FORMY_DOSTAWY; }
            set { SetPropertyValue(nameof(ID_FORMY_DOSTAWY), ref fID_FORMY_DOSTAWY, value); }
        }

        #endregion

        #region DOSTAWA_PLANOWANA_DATA

        /// <summary>
        /// The planned delivery date and the two hour fields are plain ints with no converter; this
        /// class doesn't interpret their encoding.
        /// </summary>
        int fDOSTAWA_PLANOWANA_DATA;
        [Display(AutoGenerateField = false)]
        public int DOSTAWA_PLANOWANA_DATA
        {
            get { return fDOSTAWA_PLANOWANA_DATA; }
            set { SetPropertyValue(nameof(DOSTAWA_PLANOWANA_DATA), ref fDOSTAWA_PLANOWANA_DATA, value); }
        }

        #endregion

        #region DOSTAWA_PLANOWANA_OD_GODZINA

        int fDOSTAWA_PLANOWANA_OD_GODZINA;
        [Display(AutoGenerateField = false)]
        public int DOSTAWA_PLANOWANA_OD_GODZINA
        {
            get { return fDOSTAWA_PLANOWANA_OD_GODZINA; }
            set { SetPropertyValue(nameof(DOSTAWA_PLANOWANA_OD_GODZINA), ref fDOSTAWA_PLANOWANA_OD_GODZINA, value); }
        }

        #endregion

        #region DOSTAWA_PLANOWANA_GODZINA_DO

        int fDOSTAWA_PLANOWANA_GODZINA_DO;
        [Display(AutoGenerateField = false)]
        public int DOSTAWA_PLANOWANA_GODZINA_DO
        {
            get { return fDOSTAWA_PLANOWANA_GODZINA_DO; }
            set { SetPropertyValue(nameof(DOSTAWA_PLANOWANA_GODZINA_DO), ref fDOSTAWA_PLANOWANA_GODZINA_DO, value); }
        }

        #endregion

        #region EXT_ID_DOKUMENTU

        /// <summary>
        /// A string identifier with no Size attribute, so the default length applies.
        /// </summary>
        string fEXT_ID_DOKUMENTU;
        [Display(AutoGenerateField = false)]
        public string EXT_ID_DOKUMENTU
        {
            get { return fEXT_ID_DOKUMENTU; }
            set { SetPropertyValue(nameof(EXT_ID_DOKUMENTU), ref fEXT_ID_DOKUMENTU, value); }
        }

        #endregion

        #region ZRODLO_UTWORZENIA

        /// <summary>
        /// Size(10) bounds the stored text the converter produces. The Name R is set, but
        /// AutoGenerateField = false hides the field.
        /// </summary>
        ZrodloUtworzenia fZRODLO_UTWORZENIA;
        [Display(Name = "R", AutoGenerateField = false), Size(10), ColumnDbDefaultValue("('')"), ValueConverter(typeof(ZrodloUtworzeniaToEnumValueConverter))]
        public ZrodloUtworzenia ZRODLO_UTWORZENIA
        {
            get { return fZRODLO_UTWORZENIA; }
            set { SetPropertyValue(nameof(ZRODLO_UTWORZENIA), ref fZRODLO_UTWORZENIA, value); }
        }

        #endregion

        #region KwotaNetto, KwotaVat, KwotaBrutto

        /// <summary>
        /// Recomputed on every read, reading the private fields directly rather than the property
        /// getters. The backing field only keeps the last result and isn't read anywhere else. For
        /// example, with SYM_WAL = "PLN", WARTOSC_NETTO = 100 and WARTOSC_NETTO_WAL = 25, it
        /// returns 100; with "EUR" or null it returns 25. Unlike the persistent amounts,
        /// AutoGenerateFilter is true here.
        /// </summary>
        decimal fKwotaNetto;
        [NonPersistent, Display(Name = "Netto", AutoGenerateFilter = true), DisplayFormat(DataFormatString = "{0:N}")]
        public decimal KwotaNetto
        {
            get
            {
                if (fSYM_WAL == "PLN")
                    fKwotaNetto = fWARTOSC_NETTO;
                else
                    fKwotaNetto = fWARTOSC_NETTO_WAL;
                return fKwotaNetto;
            }
        }

        /// <summary>
        /// Same selection as KwotaNetto, applied to KWOTA_VAT and KWOTA_VAT_WAL.
        /// </summary>
        decimal fKwotaVat;
        [NonPersistent, Display(Name = "VAT", AutoGenerateFilter = true), DisplayFormat(DataFormatString = "{0:N}")]
        public decimal KwotaVat
        {
            get
            {
                if (fSYM_WAL == "PLN")
                    fKwotaVat = fKWOTA_VAT;
                else
                    fKwotaVat = fKWOTA_VAT_WAL;
                return fKwotaVat;
            }
        }

        /// <summary>
        /// Same selection, applied to WARTOSC_BRUTTO and WARTOSC_BRUTTO_WAL; having no setter, none
        /// of the three can be assigned.
        /// </summary>
        decimal fKwotaBrutto;
        [NonPersistent, Display(Name = "Brutto", AutoGenerateFilter = true), DisplayFormat(DataFormatString = "{0:N}")]
        public decimal KwotaBrutto
        {
            get
            {
                if (fSYM_WAL == "PLN")
                    fKwotaBrutto = fWARTOSC_BRUTTO;
                else
                    fKwotaBrutto = fWARTOSC_BRUTTO_WAL;
                return fKwotaBrutto;
            }
        }

        #endregion

        #region Powiązania

        #region ID_FIRMY

        /// <summary>
        /// The association name must match the one on FIRMA's collection, or XPO can't pair the two
        /// ends. Assigning a different FIRMA moves the document between the firms' collections.
        /// </summary>
        FIRMA fID_FIRMY;
        [Association("FIRMA-BUF_DOKUMENT"), Display(AutoGenerateField = false)]
        public FIRMA ID_FIRMY
        {
            get { return fID_FIRMY; }
            set { SetPropertyValue(nameof(ID_FIRMY), ref fID_FIRMY, value); }
        }

        #endregion

        #region BufAdresy

        /// <summary>
        /// GetCollection returns the association collection for the named property and loads
        /// children lazily on first access. Aggregated makes the addresses part of the document, so
        /// they are saved and deleted with it.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_ADRES"), Aggregated]
        public XPCollection<BUF_ADRES> BufAdresy
        {
            get { return GetCollection<BUF_ADRES>(nameof(BufAdresy)); }
        }
        #endregion

        #region BufPozycje

        /// <summary>
        /// The property name differs from both the child type and the association name. The nameof
        /// argument must stay equal to the property name, because GetCollection finds the
        /// association by member name.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_MAPA"), Aggregated]
        public XPCollection<BUF_MAPA> BufPozycje
        {
            get { return GetCollection<BUF_MAPA>(nameof(BufPozycje)); }
        }
        #endregion

        #region BufVat

        /// <summary>
        /// Aggregated like the other child collections, so these rows go when the document is
        /// deleted.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_VAT"), Aggregated]
        public XPCollection<BUF_VAT> BufVat
        {
            get { return GetCollection<BUF_VAT>(nameof(BufVat)); }
        }
        #endregion

        #region BufZalaczniki

        /// <summary>
        /// Attachments are aggregated too, so deleting the document deletes them.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_ZALACZNIK"), Aggregated]
        public XPCollection<BUF_ZALACZNIK> BufZalaczniki
        {
            get { return GetCollection<BUF_ZALACZNIK>(nameof(BufZalaczniki)); }
        }
        #endregion

        #region BufZaliczki

        /// <summary>
        /// Loaded lazily on first access, like the other collections.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_ZALICZKA"), Aggregated]
        public XPCollection<BUF_ZALICZKA> BufZaliczki
        {
            get { return GetCollection<BUF_ZALICZKA>(nameof(BufZaliczki)); }
        }
        #endregion

        #region BufDokumentLog

        /// <summary>
        /// Any element here makes StatusDokumentu return Error. Because the collection is
        /// aggregated, deleting the document deletes these log rows as well.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_DOKUMENT_LOG"), Aggregated]
        public XPCollection<BUF_DOKUMENT_LOG> BufDokumentLog
        {
            get { return GetCollection<BUF_DOKUMENT_LOG>(nameof(BufDokumentLog)); }
        }
        #endregion

        #region BufDokumentAtrybut

        /// <summary>
        /// Aggregated, so attribute rows are saved and deleted together with the document.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_DOKUMENT_ATRYBUT"), Aggregated]
        public XPCollection<BUF_DOKUMENT_ATRYBUT> BufDokumentAtrybut
        {
            get { return GetCollection<BUF_DOKUMENT_ATRYBUT>(nameof(BufDokumentAtrybut)); }
        }
        #endregion

        #region BufSzczegolyDokumKSeF

        /// <summary>
        /// The property name and child type differ. As with the others, the association string must
        /// match the one on BUF_DOKUMENT_STATUS_V, and Aggregated deletes these rows with the
        /// document.
        /// </summary>
        [Association("BUF_DOKUMENT-BUF_DOKUMENT_STATUS_V"), Aggregated]
        public XPCollection<BUF_DOKUMENT_STATUS_V> BufSzczegolyDokumKSeF
        {
            get { return GetCollection<BUF_DOKUMENT_STATUS_V>(nameof(BufSzczegolyDokumKSeF)); }
        }

        #endregion

        #endregion
    }
}

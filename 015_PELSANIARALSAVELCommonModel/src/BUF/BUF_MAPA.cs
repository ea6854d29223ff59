/*
 * Persists one row of a buffered document as an XPO object. Each row holds what a generated grid
 * shows for an article line (quantity, unit, prices, VAT code, values), plus hidden mapping,
 * discount and pre-correction columns. Every property wraps a private field through
 * SetPropertyValue, so each assignment goes through XPO change tracking and notifies bound views
 * only when the value actually differs. Rows hang off a BUF_DOKUMENT through a named association,
 * and XPO assigns the integer key on first save. No property computes, checks or updates another,
 * so related values stay consistent only if the code filling the row sets them together.
 */
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using PELSANIA.RALSAVEL.Common.Model.BUF.Interfaces;
using PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters;
using PELSANIA.RALSAVEL.Common.Model.Base;
using PELSANIA.RALSAVEL.Common.Base.ValueConverters;
using DevExpress.Xpo;
using System.ComponentModel.DataAnnotations;

namespace PELSANIA.RALSAVEL.Common.Model.BUF
{
    /// <summary>
    /// DeferredDeletion(false) makes deleting a row of this class remove it from the table at once.
    /// XPO does not mark it as deleted and wait for a purge, so queries need no deleted-row filter
    /// and a deleted line cannot be brought back.
    /// </summary>
    [DeferredDeletion(false)]
    public class BUF_MAPA : XPCustomObjectEx, IBufPozycjaDokumentuCore
    {

        /// <summary>
        /// Defaults to 0 on a new row; this class never assigns it, so numbering and uniqueness
        /// within a document depend entirely on the caller.
        /// </summary>
        private int fLP;
        /// <summary>
        /// AutoGenerateFilter = false, here and on the other visible columns, keeps the column in a
        /// generated grid but stops the grid from building a filter editor for it.
        /// </summary>
        [DisplayAttribute(Name = "Lp.", AutoGenerateFilter = false)]
        public int LP
        {
            get { return fLP; }
            set { SetPropertyValue<int>(nameof(LP), ref fLP, value); }
        }

        /// <summary>
        /// Stored as given; null is the default and nothing here trims, limits or requires it.
        /// </summary>
        private string fNAZWA;
        [DisplayAttribute(Name = "Nazwa artykułu", AutoGenerateFilter = false)]
        public string NAZWA
        {
            get { return fNAZWA; }
            set { SetPropertyValue<string>(nameof(NAZWA), ref fNAZWA, value); }
        }

        private int fID_ARTYKULU;
        [DisplayAttribute(Name = "Nr artykułu", AutoGenerateFilter = false)]
        public int ID_ARTYKULU
        {
            get { return fID_ARTYKULU; }
            set { SetPropertyValue<int>(nameof(ID_ARTYKULU), ref fID_ARTYKULU, value); }
        }

        /// <summary>
        /// TYP_INDEKSU and INDEKS are two separate strings; the class does not check that an index
        /// matches its type.
        /// </summary>
        private string fTYP_INDEKSU;
        [DisplayAttribute(Name = "Typ indeksu", AutoGenerateFilter = false)]
        public string TYP_INDEKSU
        {
            get { return fTYP_INDEKSU; }
            set { SetPropertyValue<string>(nameof(TYP_INDEKSU), ref fTYP_INDEKSU, value); }
        }

        private string fINDEKS;
        [DisplayAttribute(Name = "Indeks", AutoGenerateFilter = false)]
        public string INDEKS
        {
            get { return fINDEKS; }
            set { SetPropertyValue<string>(nameof(INDEKS), ref fINDEKS, value); }
        }

        /// <summary>
        /// Kept as a string so leading zeros survive; no check-digit or format validation happens
        /// here.
        /// </summary>
        private string fKOD_KRESKOWY;
        [DisplayAttribute(Name = "Kod kres.", AutoGenerateFilter = false)]
        public string KOD_KRESKOWY
        {
            get { return fKOD_KRESKOWY; }
            set { SetPropertyValue<string>(nameof(KOD_KRESKOWY), ref fKOD_KRESKOWY, value); }
        }

        /// <summary>
        /// Default 0 for a new row; there are no sign or range checks, so negative or zero
        /// quantities are stored exactly as assigned.
        /// </summary>
        private decimal fILOSC;
        [DisplayAttribute(Name = "Ilość", AutoGenerateFilter = false)]
        public decimal ILOSC
        {
            get { return fILOSC; }
            set { SetPropertyValue<decimal>(nameof(ILOSC), ref fILOSC, value); }
        }

        private string fJEDNOSTKA;

        [DisplayAttribute(Name = "j.m.", AutoGenerateFilter = false)]
        public string JEDNOSTKA
        {
            get { return fJEDNOSTKA; }
            set { SetPropertyValue<string>(nameof(JEDNOSTKA), ref fJEDNOSTKA, value); }
        }

        /// <summary>
        /// "{0:N}" shows the value with group separators and the current culture's default number
        /// of decimals, e.g. 1234.5 as "1,234.50" under en-US. Only display changes; the stored
        /// decimal keeps full precision.
        /// </summary>
        private decimal fCENA_NETTO;
        [DisplayAttribute(Name = "C. netto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal CENA_NETTO
        {
            get { return fCENA_NETTO; }
            set { SetPropertyValue<decimal>(nameof(CENA_NETTO), ref fCENA_NETTO, value); }
        }

        private decimal fCENA_BRUTTO;
        [DisplayAttribute(Name = "C. brutto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal CENA_BRUTTO
        {
            get { return fCENA_BRUTTO; }
            set { SetPropertyValue<decimal>(nameof(CENA_BRUTTO), ref fCENA_BRUTTO, value); }
        }

        /// <summary>
        /// A free string; this class does not look the code up or derive STAWKA_VAT or KOD_VAT_OPIS
        /// from it.
        /// </summary>
        private string fKOD_VAT;
        [DisplayAttribute(Name = "Kod VAT", AutoGenerateFilter = false)]
        public string KOD_VAT
        {
            get { return fKOD_VAT; }
            set { SetPropertyValue<string>(nameof(KOD_VAT), ref fKOD_VAT, value); }
        }

        /// <summary>
        /// The value columns are stored, not calculated. Setting ILOSC or CENA_NETTO leaves them
        /// untouched, so for 3 × 10.00 the caller must also set WARTOSC_NETTO to 30.00, with
        /// WARTOSC_VAT and WARTOSC_BRUTTO to match.
        /// </summary>
        private decimal fWARTOSC_NETTO;
        [DisplayAttribute(Name = "Wartość netto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal WARTOSC_NETTO
        {
            get { return fWARTOSC_NETTO; }
            set { SetPropertyValue<decimal>(nameof(WARTOSC_NETTO), ref fWARTOSC_NETTO, value); }
        }

        private decimal fWARTOSC_VAT;
        [DisplayAttribute(Name = "Wartość VAT", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal WARTOSC_VAT
        {
            get { return fWARTOSC_VAT; }
            set { SetPropertyValue<decimal>(nameof(WARTOSC_VAT), ref fWARTOSC_VAT, value); }
        }

        private decimal fWARTOSC_BRUTTO;
        [DisplayAttribute(Name = "Wartość brutto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal WARTOSC_BRUTTO
        {
            get { return fWARTOSC_BRUTTO; }
            set { SetPropertyValue<decimal>(nameof(WARTOSC_BRUTTO), ref fWARTOSC_BRUTTO, value); }
        }

        private string fNR_SERII;
        [DisplayAttribute(Name = "Nr serii", AutoGenerateFilter = false)]
        public string NR_SERII
        {
            get { return fNR_SERII; }
            set { SetPropertyValue<string>(nameof(NR_SERII), ref fNR_SERII, value); }
        }

        /// <summary>
        /// Nullable, so a line can carry no expiry date. The ValueConverter makes XPO pass the
        /// value through ClarionDateToDateTimeValueConverter on load and save, so the column's
        /// stored form is the converter's storage type, not necessarily a database date.
        /// </summary>
        private System.Nullable<System.DateTime> fDATA_WAZNOSCI;
        [DisplayAttribute(Name = "Data ważności", AutoGenerateFilter = false)]
        [ValueConverter(typeof(ClarionDateToDateTimeValueConverter))]
        public System.Nullable<System.DateTime> DATA_WAZNOSCI
        {
            get { return fDATA_WAZNOSCI; }
            set { SetPropertyValue<System.Nullable<System.DateTime>>(nameof(DATA_WAZNOSCI), ref fDATA_WAZNOSCI, value); }
        }

        /// <summary>
        /// A plain string column; several codes or an empty value are stored as given.
        /// </summary>
        private string fRODZAJ_TRANSAKCJI_HANDLOWEJ;
        [DisplayAttribute(Name = "Kody JPK", AutoGenerateFilter = false)]
        public string RODZAJ_TRANSAKCJI_HANDLOWEJ
        {
            get { return fRODZAJ_TRANSAKCJI_HANDLOWEJ; }
            set { SetPropertyValue<string>(nameof(RODZAJ_TRANSAKCJI_HANDLOWEJ), ref fRODZAJ_TRANSAKCJI_HANDLOWEJ, value); }
        }


        /// <summary>
        /// Free text with no length check in this class.
        /// </summary>
        private string fOPIS;
        [DisplayAttribute(Name = "Opis", AutoGenerateFilter = false)]
        public string OPIS
        {
            get { return fOPIS; }
            set { SetPropertyValue<string>(nameof(OPIS), ref fOPIS, value); }
        }

        /// <summary>
        /// Unlike the other visible columns, this one sets AutoGenerateField = true explicitly and
        /// leaves filter generation on. Its ValueConverter translates between the stored value and
        /// the RodzajArtykulu enum on every load and save.
        /// </summary>
        private RodzajArtykulu fRODZAJ;
        [DisplayAttribute(Name = "Rodzaj artykułu", AutoGenerateField = true)]
        [ValueConverter(typeof(RodzajArtykuluToEnumValueConverter))]
        public RodzajArtykulu RODZAJ
        {
            get { return fRODZAJ; }
            set { SetPropertyValue<RodzajArtykulu>(nameof(RODZAJ), ref fRODZAJ, value); }
        }

        /// <summary>
        /// Key(true) lets XPO generate the integer key on insert. It reads 0 on a new object until
        /// the session saves it, so it cannot tell unsaved rows apart. This and all later columns
        /// are hidden from generated grids but are still persisted.
        /// </summary>
        private int fID_BUF_MAPA;
        [DevExpress.Xpo.Key(true)]
        [DisplayAttribute(AutoGenerateField = false)]
        public int ID_BUF_MAPA
        {
            get { return fID_BUF_MAPA; }
            set { SetPropertyValue<int>(nameof(ID_BUF_MAPA), ref fID_BUF_MAPA, value); }
        }

        /// <summary>
        /// Holds the parent document object, which XPO persists as a foreign key. XPO pairs the two
        /// ends of an association by this name, so renaming it on only one side breaks the link
        /// between the parent's collection and this reference. Null leaves the row without a
        /// document.
        /// </summary>
        private BUF_DOKUMENT fID_BUF_DOKUMENT;
        [DevExpress.Xpo.Association(@"BUF_DOKUMENT-BUF_MAPA")]
        [DisplayAttribute(AutoGenerateField = false)]
        public BUF_DOKUMENT ID_BUF_DOKUMENT
        {
            get { return fID_BUF_DOKUMENT; }
            set { SetPropertyValue<BUF_DOKUMENT>(nameof(ID_BUF_DOKUMENT), ref fID_BUF_DOKUMENT, value); }
        }

        /// <summary>
        /// ID_POZYCJI and ID_POZYCJI_ROZLICZANEJ are plain ints, not associations. XPO neither
        /// resolves nor checks what they point to, and 0 is both the default and the only sign of
        /// an unset value.
        /// </summary>
        private int fID_POZYCJI;
        [DisplayAttribute(AutoGenerateField = false)]
        public int ID_POZYCJI
        {
            get { return fID_POZYCJI; }
            set { SetPropertyValue<int>(nameof(ID_POZYCJI), ref fID_POZYCJI, value); }
        }

        private int fID_POZYCJI_ROZLICZANEJ;
        [DisplayAttribute(AutoGenerateField = false)]
        public int ID_POZYCJI_ROZLICZANEJ
        {
            get { return fID_POZYCJI_ROZLICZANEJ; }
            set { SetPropertyValue<int>(nameof(ID_POZYCJI_ROZLICZANEJ), ref fID_POZYCJI_ROZLICZANEJ, value); }
        }

        /// <summary>
        /// Stored alongside the line with no format check.
        /// </summary>
        private string fNR_REJ_POJAZDU;
        [DisplayAttribute(AutoGenerateField = false)]
        public string NR_REJ_POJAZDU
        {
            get { return fNR_REJ_POJAZDU; }
            set { SetPropertyValue<string>(nameof(NR_REJ_POJAZDU), ref fNR_REJ_POJAZDU, value); }
        }

        /// <summary>
        /// ILOSC_MAPA, JEDNOSTKA_MAPA and PRZELICZNIK sit beside ILOSC and JEDNOSTKA. Nothing here
        /// multiplies or divides by PRZELICZNIK, so with ILOSC 2 and PRZELICZNIK 12 the class would
        /// not set ILOSC_MAPA to 24 itself. A PRZELICZNIK left at 0 is stored as 0.
        /// </summary>
        private decimal fILOSC_MAPA;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal ILOSC_MAPA
        {
            get { return fILOSC_MAPA; }
            set { SetPropertyValue<decimal>(nameof(ILOSC_MAPA), ref fILOSC_MAPA, value); }
        }

        private string fJEDNOSTKA_MAPA;
        [DisplayAttribute(AutoGenerateField = false)]
        public string JEDNOSTKA_MAPA
        {
            get { return fJEDNOSTKA_MAPA; }
            set { SetPropertyValue<string>(nameof(JEDNOSTKA_MAPA), ref fJEDNOSTKA_MAPA, value); }
        }

        private decimal fPRZELICZNIK;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal PRZELICZNIK
        {
            get { return fPRZELICZNIK; }
            set { SetPropertyValue<decimal>(nameof(PRZELICZNIK), ref fPRZELICZNIK, value); }
        }

        /// <summary>
        /// INDEKS_MAPA is independent of INDEKS; setting one does not change the other.
        /// </summary>
        private string fINDEKS_MAPA;
        [DisplayAttribute(AutoGenerateField = false)]
        public string INDEKS_MAPA
        {
            get { return fINDEKS_MAPA; }
            set { SetPropertyValue<string>(nameof(INDEKS_MAPA), ref fINDEKS_MAPA, value); }
        }

        /// <summary>
        /// KOD_VAT_OPIS, TYP_INDEKS_VAT and INDEKS_VAT are separate strings that no setter fills
        /// from KOD_VAT.
        /// </summary>
        private string fKOD_VAT_OPIS;
        [DisplayAttribute(AutoGenerateField = false)]
        public string KOD_VAT_OPIS
        {
            get { return fKOD_VAT_OPIS; }
            set { SetPropertyValue<string>(nameof(KOD_VAT_OPIS), ref fKOD_VAT_OPIS, value); }
        }

        private string fTYP_INDEKS_VAT;
        [DisplayAttribute(AutoGenerateField = false)]
        public string TYP_INDEKS_VAT
        {
            get { return fTYP_INDEKS_VAT; }
            set { SetPropertyValue<string>(nameof(TYP_INDEKS_VAT), ref fTYP_INDEKS_VAT, value); }
        }

        private string fINDEKS_VAT;
        [DisplayAttribute(AutoGenerateField = false)]
        public string INDEKS_VAT
        {
            get { return fINDEKS_VAT; }
            set { SetPropertyValue<string>(nameof(INDEKS_VAT), ref fINDEKS_VAT, value); }
        }

        /// <summary>
        /// RABAT_PROCENT, RABAT_KWOTA and WARTOSC_PRZED_RABATEM are stored independently, so no
        /// setter recomputes the amount from the percentage or the value before discount.
        /// </summary>
        private decimal fRABAT_PROCENT;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal RABAT_PROCENT
        {
            get { return fRABAT_PROCENT; }
            set { SetPropertyValue<decimal>(nameof(RABAT_PROCENT), ref fRABAT_PROCENT, value); }
        }

        private decimal fRABAT_KWOTA;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal RABAT_KWOTA
        {
            get { return fRABAT_KWOTA; }
            set { SetPropertyValue<decimal>(nameof(RABAT_KWOTA), ref fRABAT_KWOTA, value); }
        }

        private decimal fWARTOSC_PRZED_RABATEM;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal WARTOSC_PRZED_RABATEM
        {
            get { return fWARTOSC_PRZED_RABATEM; }
            set { SetPropertyValue<decimal>(nameof(WARTOSC_PRZED_RABATEM), ref fWARTOSC_PRZED_RABATEM, value); }
        }

        /// <summary>
        /// A short that defaults to 0; this class attaches no meaning to particular values and does
        /// not change behaviour on it.
        /// </summary>
        private short fKOREKTA;
        [DisplayAttribute(AutoGenerateField = false)]
        public short KOREKTA
        {
            get { return fKOREKTA; }
            set { SetPropertyValue<short>(nameof(KOREKTA), ref fKOREKTA, value); }
        }

        /// <summary>
        /// Each *_PRZED_KOR property parallels the field of the same name without the suffix
        /// (ILOSC, CENA_NETTO, KOD_VAT and so on) in its own column. Nothing here copies current
        /// values into them, so each holds whatever was last assigned, 0 or null by default.
        /// </summary>
        private decimal fILOSC_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal ILOSC_PRZED_KOR
        {
            get { return fILOSC_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(ILOSC_PRZED_KOR), ref fILOSC_PRZED_KOR, value); }
        }

        private decimal fCENA_NETTO_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal CENA_NETTO_PRZED_KOR
        {
            get { return fCENA_NETTO_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(CENA_NETTO_PRZED_KOR), ref fCENA_NETTO_PRZED_KOR, value); }
        }

        private decimal fCENA_BRUTTO_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal CENA_BRUTTO_PRZED_KOR
        {
            get { return fCENA_BRUTTO_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(CENA_BRUTTO_PRZED_KOR), ref fCENA_BRUTTO_PRZED_KOR, value); }
        }

        private string fKOD_VAT_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public string KOD_VAT_PRZED_KOR
        {
            get { return fKOD_VAT_PRZED_KOR; }
            set { SetPropertyValue<string>(nameof(KOD_VAT_PRZED_KOR), ref fKOD_VAT_PRZED_KOR, value); }
        }

        private string fKOD_VAT_OPIS_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public string KOD_VAT_OPIS_PRZED_KOR
        {
            get { return fKOD_VAT_OPIS_PRZED_KOR; }
            set { SetPropertyValue<string>(nameof(KOD_VAT_OPIS_PRZED_KOR), ref fKOD_VAT_OPIS_PRZED_KOR, value); }
        }

        private decimal fWARTOSC_NETTO_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal WARTOSC_NETTO_PRZED_KOR
        {
            get { return fWARTOSC_NETTO_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(WARTOSC_NETTO_PRZED_KOR), ref fWARTOSC_NETTO_PRZED_KOR, value); }
        }

        private decimal fWARTOSC_VAT_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal WARTOSC_VAT_PRZED_KOR
        {
            get { return fWARTOSC_VAT_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(WARTOSC_VAT_PRZED_KOR), ref fWARTOSC_VAT_PRZED_KOR, value); }
        }

        private decimal fWARTOSC_BRUTTO_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal WARTOSC_BRUTTO_PRZED_KOR
        {
            get { return fWARTOSC_BRUTTO_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(WARTOSC_BRUTTO_PRZED_KOR), ref fWARTOSC_BRUTTO_PRZED_KOR, value); }
        }

        private decimal fRABAT_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal RABAT_PRZED_KOR
        {
            get { return fRABAT_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(RABAT_PRZED_KOR), ref fRABAT_PRZED_KOR, value); }
        }

        private string fRODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public string RODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR
        {
            get { return fRODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR; }
            set { SetPropertyValue<string>(nameof(RODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR), ref fRODZAJ_TRANSAKCJI_HANDLOWEJ_PRZED_KOR, value); }
        }

        /// <summary>
        /// STAWKA_VAT is stored apart from KOD_VAT, and no lookup links the two in this class.
        /// </summary>
        private decimal fSTAWKA_VAT;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal STAWKA_VAT
        {
            get { return fSTAWKA_VAT; }
            set { SetPropertyValue<decimal>(nameof(STAWKA_VAT), ref fSTAWKA_VAT, value); }
        }

        private decimal fSTAWKA_VAT_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal STAWKA_VAT_PRZED_KOR
        {
            get { return fSTAWKA_VAT_PRZED_KOR; }
            set { SetPropertyValue<decimal>(nameof(STAWKA_VAT_PRZED_KOR), ref fSTAWKA_VAT_PRZED_KOR, value); }
        }

        /// <summary>
        /// An int with default 0, stored with the row and not checked here.
        /// </summary>
        private int fMAPA_ID_UZYTKOWNIKA;
        [DisplayAttribute(AutoGenerateField = false)]
        public int MAPA_ID_UZYTKOWNIKA
        {
            get { return fMAPA_ID_UZYTKOWNIKA; }
            set { SetPropertyValue<int>(nameof(MAPA_ID_UZYTKOWNIKA), ref fMAPA_ID_UZYTKOWNIKA, value); }
        }

        /// <summary>
        /// RABAT_PROCENT_1 and RABAT_PROCENT_2 sit next to RABAT_PROCENT with no combining logic,
        /// so how the three relate rests on the code that sets them.
        /// </summary>
        private decimal fRABAT_PROCENT_1;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal RABAT_PROCENT_1
        {
            get { return fRABAT_PROCENT_1; }
            set { SetPropertyValue<decimal>(nameof(RABAT_PROCENT_1), ref fRABAT_PROCENT_1, value); }
        }

        private decimal fRABAT_PROCENT_2;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal RABAT_PROCENT_2
        {
            get { return fRABAT_PROCENT_2; }
            set { SetPropertyValue<decimal>(nameof(RABAT_PROCENT_2), ref fRABAT_PROCENT_2, value); }
        }

        private decimal fRABAT_PRZED_KOR_1;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal RABAT_PRZED_KOR_1
        {
            get { return fRABAT_PRZED_KOR_1; }
            set { SetPropertyValue<decimal>(nameof(RABAT_PRZED_KOR_1), ref fRABAT_PRZED_KOR_1, value); }
        }

        private decimal fRABAT_PRZED_KOR_2;
        [DisplayAttribute(AutoGenerateField = false)]
        public decimal RABAT_PRZED_KOR_2
        {
            get { return fRABAT_PRZED_KOR_2; }
            set { SetPropertyValue<decimal>(nameof(RABAT_PRZED_KOR_2), ref fRABAT_PRZED_KOR_2, value); }
        }

        /// <summary>
        /// A string, unlike the integer ID_POZYCJI, so it can hold non-numeric identifiers; null is
        /// its default.
        /// </summary>
        private string fID_EXT_POZYCJI;
        [DisplayAttribute(AutoGenerateField = false)]
        public string ID_EXT_POZYCJI
        {
            get { return fID_EXT_POZYCJI; }
            set { SetPropertyValue<string>(nameof(ID_EXT_POZYCJI), ref fID_EXT_POZYCJI, value); }
        }

        private string fID_EXT_POZYCJI_PRZED_KOR;
        [DisplayAttribute(AutoGenerateField = false)]
        public string ID_EXT_POZYCJI_PRZED_KOR
        {
            get { return fID_EXT_POZYCJI_PRZED_KOR; }
            set { SetPropertyValue<string>(nameof(ID_EXT_POZYCJI_PRZED_KOR), ref fID_EXT_POZYCJI_PRZED_KOR, value); }
        }

        /// <summary>
        /// KOD_VAT_MAPA is kept separately from KOD_VAT, and neither is filled from the other.
        /// </summary>
        private string fKOD_VAT_MAPA;
        [DisplayAttribute(AutoGenerateField = false)]
        public string KOD_VAT_MAPA
        {
            get { return fKOD_VAT_MAPA; }
            set { SetPropertyValue<string>(nameof(KOD_VAT_MAPA), ref fKOD_VAT_MAPA, value); }
        }


        /// <summary>
        /// XPO uses this Session constructor both to materialise rows loaded from the database and
        /// to create new ones. The given session owns the object, and it can be saved or related
        /// only to objects in that same session.
        /// </summary>
        public BUF_MAPA(Session session) : base(session) { }
        /// <summary>
        /// XPO calls AfterConstruction only for objects created in code, not for rows it loads.
        /// Defaults for new lines therefore belong here after the base call; none are set beyond
        /// it.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}

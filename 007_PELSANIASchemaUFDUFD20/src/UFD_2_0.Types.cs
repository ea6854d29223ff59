/*
 * Enums and text wrappers used by the UFD 2.0 document classes. XmlSerializer writes an enum
 * member's name as the XML value unless XmlEnum gives other text, and that is needed where the
 * value starts with a digit or holds a character C# identifiers cannot. Because names are the XML
 * values, renaming a member changes the XML that is written and makes documents with the old value
 * unreadable. Reading a value that matches no member throws from XmlSerializer.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0 {
    using System.Xml.Serialization;

    // Simple types of the UFD 2.0 schema the classes refer to. The UFD schema itself is not in the tree:
    // the values follow the names (KSeF codes where the header mirrors KSeF, UN/CEFACT 5305 tax categories).

    public enum TDocumentVersion { [XmlEnum("1.0")] Item10, [XmlEnum("2.0")] Item20 }

    /// <summary>
    /// No XmlEnum attributes here, so "Invoice" and "Inventory" are written as they stand.
    /// </summary>
    public enum TDocumentType { Invoice, Inventory }

    public enum TInventoryType { WZ, PZ, MM, RW, PW }

    /// <summary>
    /// Single-letter codes, written and read as the letters O, D and C.
    /// </summary>
    public enum TDocumentFunctionCode { O, D, C }

    /// <summary>
    /// KOR_ZAL and KOR_ROZ are written with their underscores, as "KOR_ZAL" and "KOR_ROZ".
    /// </summary>
    public enum TInvoiceType { VAT, KOR, ZAL, ROZ, UPR, KOR_ZAL, KOR_ROZ }

    /// <summary>
    /// "3_1" cannot be a C# identifier, so the member is Item3_1 and XmlEnum maps it; for example
    /// Item3_2 is written as "3_2".
    /// </summary>
    public enum TMarginType { [XmlEnum("2")] Item2, [XmlEnum("3_1")] Item3_1, [XmlEnum("3_2")] Item3_2, [XmlEnum("3_3")] Item3_3 }

    /// <summary>
    /// Item1 to Item7 are written as the digits "1" to "7"; an "8" in an input document throws when
    /// read.
    /// </summary>
    public enum TPaymentsMeans
    {
        [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3, [XmlEnum("4")] Item4, [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6, [XmlEnum("7")] Item7
    }

    /// <summary>
    /// The member names are the tax category codes themselves, for example S or AE.
    /// </summary>
    public enum TTaxCategoryCode { S, AA, Z, E, AE, K, G, O, L, M, B }

    /// <summary>
    /// Written as "GTU_01" to "GTU_13", underscore and leading zero included.
    /// </summary>
    public enum TLineCode { GTU_01, GTU_02, GTU_03, GTU_04, GTU_05, GTU_06, GTU_07, GTU_08, GTU_09, GTU_10, GTU_11, GTU_12, GTU_13 }

    public enum TTaxReferenceReferenceType { P_19A, P_19B, P_19C }

    /// <summary>
    /// Two-letter country codes written by name. Inserting a code in alphabetical order shifts the
    /// integer values of the later members, but not the XML.
    /// </summary>
    public enum TKodKraju
    {
        AD, AE, AF, AG, AI, AL, AM, AO, AQ, AR, AS, AT, AU, AW, AX, AZ, BA, BB, BD, BE, BF, BG, BH, BI, BJ, BL, BM,
        BN, BO, BQ, BR, BS, BT, BV, BW, BY, BZ, CA, CC, CD, CF, CG, CH, CI, CK, CL, CM, CN, CO, CR, CU, CV, CW, CX,
        CY, CZ, DE, DJ, DK, DM, DO, DZ, EC, EE, EG, EH, ER, ES, ET, FI, FJ, FK, FM, FO, FR, GA, GB, GD, GE, GF, GG,
        GH, GI, GL, GM, GN, GP, GQ, GR, GS, GT, GU, GW, GY, HK, HM, HN, HR, HT, HU, ID, IE, IL, IM, IN, IO, IQ, IR,
        IS, IT, JE, JM, JO, JP, KE, KG, KH, KI, KM, KN, KP, KR, KW, KY, KZ, LA, LB, LC, LI, LK, LR, LS, LT, LU, LV,
        LY, MA, MC, MD, ME, MF, MG, MH, MK, ML, MM, MN, MO, MP, MQ, MR, MS, MT, MU, MV, MW, MX, MY, MZ, NA, NC, NE,
        NF, NG, NI, NL, NO, NP, NR, NU, NZ, OM, PA, PE, PF, PG, PH, PK, PL, PM, PN, PR, PS, PT, PW, PY, QA, RE, RO,
        RS, RU, RW, SA, SB, SC, SD, SE, SG, SH, SI, SJ, SK, SL, SM, SN, SO, SR, SS, ST, SV, SX, SY, SZ, TC, TD, TF,
        TG, TH, TJ, TK, TL, TM, TN, TO, TR, TT, TV, TW, TZ, UA, UG, UM, US, UY, UZ, VA, VC, VE, VG, VI, VN, VU, WF,
        WS, XI, XK, YE, YT, ZA, ZM, ZW
    }

    /// <summary>
    /// Three-letter currency codes, written by name just like the country codes.
    /// </summary>
    public enum TKodWaluty
    {
        AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BOV, BRL, BSD,
        BTN, BWP, BYN, BZD, CAD, CDF, CHE, CHF, CHW, CLF, CLP, CNY, COP, COU, CRC, CUC, CUP, CVE, CZK, DJF, DKK, DOP,
        DZD, EGP, ERN, ETB, EUR, FJD, FKP, GBP, GEL, GGP, GHS, GIP, GMD, GNF, GTQ, GYD, HKD, HNL, HRK, HTG, HUF, IDR,
        ILS, IMP, INR, IQD, IRR, ISK, JEP, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD, KYD, KZT, LAK, LBP, LKR,
        LRD, LSL, LYD, MAD, MDL, MGA, MKD, MMK, MNT, MOP, MRU, MUR, MVR, MWK, MXN, MXV, MYR, MZN, NAD, NGN, NIO, NOK,
        NPR, NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RSD, RUB, RWF, SAR, SBD, SCR, SDG, SEK, SGD, SHP,
        SLL, SOS, SRD, SSP, STN, SVC, SYP, SZL, THB, TJS, TMT, TND, TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD, USN, UYI,
        UYU, UYW, UZS, VES, VND, VUV, WST, XAF, XAG, XAU, XBA, XBB, XBC, XBD, XCD, XDR, XOF, XPD, XPF, XPT, XSU, XUA,
        XXX, YER, ZAR, ZMW, ZWL
    }

    /// <summary>Name and version of the system that made the document, as element text.</summary>
    public class TSystemInfo {
        /// <summary>
        /// XmlText makes Value the element's own text content rather than a child element.
        /// </summary>
        [XmlText] public string Value { get; set; }
    }

    /// <summary>Code classifying the document, as element text.</summary>
    public class TDocumentCode {
        /// <summary>
        /// Serialised like TSystemInfo: Value is written as the element text.
        /// </summary>
        [XmlText] public string Value { get; set; }
    }
}

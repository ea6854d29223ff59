// Enumerations of the FA schema types and the choice identifiers the classes of this namespace use
// (xsd.exe leaves them out when it is run on part of the schema only).
namespace PELSANIA.Schema.MF.KSeF.FA.FA_1_v1_0E
{
    using System.Xml.Serialization;

    /// <summary>
    /// Its only member, FA, is also its default, and it is written by name.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TKodFormularza { FA }

    /// <summary>
    /// Codes without XmlEnum are written as the member names themselves. default(TKodKraju) is AD,
    /// the first member, with value 0.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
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
    /// Used by FakturaPodmiot3.PrefiksPodmiotu, which is written only when PrefiksPodmiotuSpecified
    /// is true. Otherwise the implicit value AT would have no effect.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TKodyKrajowUE { AT, BE, BG, CY, CZ, DK, EE, FI, FR, DE, EL, HR, HU, IE, IT, LV, LT, LU, MT, NL, PL, PT, RO, SK, SI, ES, SE, XI }

    /// <summary>
    /// XmlEnum maps each ItemN to its digit text, because "1" cannot be a C# identifier. Reading
    /// text that matches no member makes deserialization throw.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TStatusInfoPodatnika { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3, [XmlEnum("4")] Item4 }

    /// <summary>
    /// The same digit mapping, with three values from "1" to "3".
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TRachunekWlasnyBanku { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3 }

    /// <summary>
    /// Written by name. FakturaFA.KodWaluty has no Specified flag, so it is always written, and an
    /// unset value goes out as AED, the first member.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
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

    /// <summary>
    /// Ten values, written as "1" to "10". FakturaPodmiot3.Rola is written only when RolaSpecified
    /// is true.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TRolaPodmiotu
    {
        [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3, [XmlEnum("4")] Item4, [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6, [XmlEnum("7")] Item7, [XmlEnum("8")] Item8, [XmlEnum("9")] Item9, [XmlEnum("10")] Item10
    }

    /// <summary>
    /// FakturaPodmiotUpowazniony.RolaPU has no Specified flag, so one of these is always written;
    /// if unset, it is written as "1".
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TRolaPodmiotuUpowaznionego { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3 }

    /// <summary>
    /// Written by name with underscores kept, e.g. KOR_ZAL. FakturaFA.RodzajFaktury has no flag, so
    /// an unset value goes out as VAT.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TRodzajFaktury { VAT, KOR, ZAL, ROZ, UPR, KOR_ZAL, KOR_ROZ }

    /// <summary>
    /// FakturaFA.TypKorekty is written only when TypKorektySpecified is true.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TTypKorekty { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3 }

    /// <summary>
    /// The numeric members carry their XmlEnum text, while zw, oo and np are written by name.
    /// Item23 is value 0, so an unset FaWiersz.P_12 holds Item23 and is left out only through
    /// P_12Specified being false.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TStawkaPodatku
    {
        [XmlEnum("23")] Item23, [XmlEnum("22")] Item22, [XmlEnum("8")] Item8, [XmlEnum("7")] Item7, [XmlEnum("5")] Item5,
        [XmlEnum("4")] Item4, [XmlEnum("3")] Item3, [XmlEnum("0")] Item0, zw, oo, np
    }

    /// <summary>
    /// Written by name. A line's GTU is optional through GTUSpecified.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/")]
    public enum TGTU { GTU_01, GTU_02, GTU_03, GTU_04, GTU_05, GTU_06, GTU_07, GTU_08, GTU_09, GTU_10, GTU_11, GTU_12, GTU_13 }

    // Choice identifiers: each value names one element of its choice.
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/", IncludeInSchema = false)]
    public enum ItemChoiceType { BrakID, NIP, NrID }

    /// <summary>
    /// IncludeInSchema = false keeps these out of an exported schema. Each member name must equal
    /// the element name it selects, so renaming one breaks that mapping.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/", IncludeInSchema = false)]
    public enum ItemsChoiceType { ImiePierwsze, Nazwisko, PelnaNazwa }

    /// <summary>
    /// Has the same members as ItemsChoiceType but is a separate type; C# does not convert between
    /// the two.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/", IncludeInSchema = false)]
    public enum ItemsChoiceType1 { ImiePierwsze, Nazwisko, PelnaNazwa }

    /// <summary>
    /// NrRBPL, NrRBZagr and SWIFT must match their element names exactly.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/11/29/11089/", IncludeInSchema = false)]
    public enum ItemsChoiceType4 { NrRBPL, NrRBZagr, SWIFT }
}

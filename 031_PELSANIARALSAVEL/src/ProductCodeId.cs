/*
 * Defines the numeric product codes used across the program. Each member is backed by an int, so
 * casts and COM callers see plain numbers. Every member except None carries an XmlEnum string
 * equal to its own number, so XmlSerializer writes and reads the digits, not the member name.
 * Description attributes give display text, and the custom LinkTo, UpgradeCode and
 * BelongsToProduct attributes attach more data to each member. BelongsToProduct arguments are
 * other members of this same enum, which builds a parent-product relation inside the type, and
 * because every value is explicit, reordering members in source changes no stored number.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL
{
    /// <summary>
    /// ComVisible(true) exposes the enum in the type library, where COM callers pass members as
    /// their integer values. Renumbering a member would therefore change what existing COM and XML
    /// data decode to.
    /// </summary>
    [ComVisible(true)]
    public enum ProductCodeId
    {
        /// <summary>
        /// Browsable(false) hides None from property grids and designers that honor
        /// BrowsableAttribute. Being zero, it is still the value of any uninitialized ProductCodeId
        /// field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlEnum("")]
        [System.ComponentModel.Description("Brak")]
        None = 0,

        /// <summary>
        /// Fakir has no BelongsToProduct of its own, but it is named in the lists of Analizy, JPK,
        /// Update, TPT, Bussineslink and others.
        /// </summary>
        [XmlEnum("1")]
        [System.ComponentModel.Description("RALSAVEL Fakir")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/finanse-ksiegowosc")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{AC216008-5B0D-42C6-B911-8367B39BFD40}")]
        Fakir = 1,

        [XmlEnum("2")]
        [System.ComponentModel.Description("RALSAVEL Kaper")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/ksiega-podatkowa")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{DF452067-0023-423E-B7FF-8A165A13B230}")]
        Kaper = 2,

        [XmlEnum("3")]
        [System.ComponentModel.Description("RALSAVEL Mag")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/sprzedaz-magazyn")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{4F0DDB11-231B-4ABF-B959-1288BA7CC173}")]
        Mag = 3,

        [XmlEnum("4")]
        [System.ComponentModel.Description("RALSAVEL Best")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/srodki-trwale")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{20047EAC-D31B-4875-8BB6-7F45FCD2372D}")]
        Best = 4,

        [XmlEnum("5")]
        [System.ComponentModel.Description("RALSAVEL Gang")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/kadry-place")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{4E643998-4531-4487-BAF8-D8E3F7E8A756}")]
        Gang = 5,

        /// <summary>
        /// Analizy names seven members in BelongsToProduct, among them Mobile and Aukcje, which are
        /// declared further down. Attribute arguments are compile-time constants, so these forward
        /// references within the enum compile.
        /// </summary>
        [XmlEnum("6")]
        [System.ComponentModel.Description("RALSAVEL Analizy")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/analizy-wielowymiarowe")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{11BF7676-13B4-4C37-A3AC-AFC0D2EAD6D8}")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Aukcje, ProductCodeId.Best, ProductCodeId.Fakir, ProductCodeId.Gang, ProductCodeId.Kaper, ProductCodeId.Mag, ProductCodeId.Mobile)]
        Analizy = 6,

        /// <summary>
        /// Mobile's only parent is Mag, the same single parent used by Aukcje, Magazynier,
        /// Inwentaryzator and Ebi.
        /// </summary>
        [XmlEnum("7")]
        [System.ComponentModel.Description("RALSAVEL Mag Mobie 2")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/sprzedaz-mobilna")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{46D07550-1AEE-4BA9-893D-D67652008AF9}")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Mag)]
        Mobile = 7,

        /// <summary>
        /// CRM has an UpgradeCode but no LinkTo and no BelongsToProduct, yet it appears in the TPT,
        /// CynnosciAutomatyczne and TaxOrder lists.
        /// </summary>
        [System.ComponentModel.Description("RALSAVEL CRM")]
        [XmlEnum("8")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{22039F9C-4F9D-4E3A-9559-3A9305ACE8D9}")]
        CRM = 8,

        [XmlEnum("9")]
        [System.ComponentModel.Description("RALSAVEL Aukcje")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/aukcje")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{D7DEE7E1-78AA-4556-992D-935D9DB74EAD}")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Mag)]
        Aukcje = 9,

        /// <summary>
        /// JPK's list names Fakturka, which is declared below it, together with Fakir, Kaper and
        /// Mag.
        /// </summary>
        [XmlEnum("10")]
        [System.ComponentModel.Description("RALSAVEL JPK")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/ralsavel-jpk")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{FDD3CBD7-49E0-467D-9A7F-4791974F2519}")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Fakir, ProductCodeId.Kaper, ProductCodeId.Mag, ProductCodeId.Fakturka)]
        JPK = 10,

        [XmlEnum("11")]
        [System.ComponentModel.Description("RALSAVEL Fakturka")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/fakturowanie")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{5CDEAE30-623E-42AF-AF2D-FD95CEE9E8A1}")]
        Fakturka = 11,

        /// <summary>
        /// Update lists twelve members, including JPK, PPK and Ebi. TPT, CynnosciAutomatyczne and
        /// TaxOrder in turn list Update itself, so the parent relation has more than one level.
        /// </summary>
        [XmlEnum("12")]
        [System.ComponentModel.Description("RALSAVEL Update")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{EF07D02B-6508-4351-8F41-74388493886E}")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(
            ProductCodeId.Fakir, ProductCodeId.Kaper, ProductCodeId.Mag, ProductCodeId.Best, 
            ProductCodeId.Gang, ProductCodeId.Analizy, ProductCodeId.Mobile, ProductCodeId.Aukcje,
            ProductCodeId.JPK, ProductCodeId.PPK, ProductCodeId.Ebi, ProductCodeId.Fakturka)]
        Update = 12,

        /// <summary>
        /// Value 13 is not taken here; CynnosciAutomatyczne holds it further down.
        /// </summary>
        [XmlEnum("14")]
        [System.ComponentModel.Description("RALSAVEL PPK")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("http://www.erp-vendor.example/ralsavel/ralsavel-ppk")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{30409B87-64C5-4C4F-8B61-E492DF3FBCAF}")]
        PPK = 14,

        /// <summary>
        /// This sixteen-member list is repeated verbatim by CynnosciAutomatyczne and TaxOrder.
        /// Adding a product to one of the three leaves the other two unchanged unless each is
        /// edited.
        /// </summary>
        [XmlEnum("15")]
        [System.ComponentModel.Description("RALSAVEL TPT")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("https://erp-vendor.example/uslugi/ralsavel-tpt")]

        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(
            ProductCodeId.Analizy, ProductCodeId.Aukcje, ProductCodeId.Best, ProductCodeId.CRM,
            ProductCodeId.Fakir, ProductCodeId.Fakturka, ProductCodeId.Gang, ProductCodeId.JPK,
            ProductCodeId.Kaper, ProductCodeId.Mag, ProductCodeId.Mobile, ProductCodeId.PPK,
            ProductCodeId.Magazynier, ProductCodeId.Inwentaryzator, ProductCodeId.Ebi, ProductCodeId.Update)]

        TPT = 15,

        /// <summary>
        /// Magazynier and Inwentaryzator each have a LinkTo and the single parent Mag, but no
        /// UpgradeCode.
        /// </summary>
        [XmlEnum("16")]
        [System.ComponentModel.Description("RALSAVEL Mobile MAG")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("https://erp-vendor.example/erp/mobilny-magazynier")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Mag)]
        Magazynier = 16,

        [XmlEnum("17")]
        [System.ComponentModel.Description("RALSAVEL Mobile ST")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("https://erp-vendor.example/erp/mobilny-inwentaryzator")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Mag)]
        Inwentaryzator = 17,

        /// <summary>
        /// PortalHR's only parent is Gang.
        /// </summary>
        [XmlEnum("18")]
        [System.ComponentModel.Description("Portal HR")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("https://erp-vendor.example/erp/portal-hr/")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Gang)]
        PortalHR = 18,

        /// <summary>
        /// Bussineslink lists the same four products as JPK, Fakir, Fakturka, Kaper and Mag, in a
        /// different order.
        /// </summary>
        [XmlEnum("19")]
        [System.ComponentModel.Description("Bussineslink")]
        [PELSANIA.RALSAVEL.RD.Base.LinkTo("https://erp-vendor.example/erp/businesslink/")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Fakir, ProductCodeId.Fakturka, ProductCodeId.Kaper, ProductCodeId.Mag)]
        Bussineslink = 19,

        [XmlEnum("20")]
        [System.ComponentModel.Description("RALSAVEL Ebi")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Mag)]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{A0E0FD6A-08EA-432D-B5E7-7B3706AEF564}")]
        Ebi = 20,

        [XmlEnum("21")]
        [System.ComponentModel.Description("RALSAVEL Interkonektor")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{650AAC69-1544-40D1-B2FC-8C1AC410D75A}")]
        Interkonektor = 21,

        /// <summary>
        /// XmlEnum("13") matches the numeric value 13, so the XML text and the integer still agree
        /// even though this member is declared after 21.
        /// </summary>
        [XmlEnum("13")]
        [System.ComponentModel.Description("RALSAVEL Czynności Automatyczne")]
        [PELSANIA.RALSAVEL.RD.Base.UpgradeCode("{650AAC69-1544-40D1-B2FC-8C1AC410D75A}")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(
            ProductCodeId.Analizy, ProductCodeId.Aukcje, ProductCodeId.Best, ProductCodeId.CRM,
            ProductCodeId.Fakir, ProductCodeId.Fakturka, ProductCodeId.Gang, ProductCodeId.JPK,
            ProductCodeId.Kaper, ProductCodeId.Mag, ProductCodeId.Mobile, ProductCodeId.PPK,
            ProductCodeId.Magazynier, ProductCodeId.Inwentaryzator, ProductCodeId.Ebi, ProductCodeId.Update)]
        CynnosciAutomatyczne = 13,

        /// <summary>
        /// TaxOrder takes 23 and no member takes 22. Enum.IsDefined(typeof(ProductCodeId), 22)
        /// therefore returns false, and XmlSerializer refuses to write a value cast from 22.
        /// </summary>
        [XmlEnum("23")]
        [System.ComponentModel.Description("RALSAVEL Tax")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(
            ProductCodeId.Analizy, ProductCodeId.Aukcje, ProductCodeId.Best, ProductCodeId.CRM,
            ProductCodeId.Fakir, ProductCodeId.Fakturka, ProductCodeId.Gang, ProductCodeId.JPK,
            ProductCodeId.Kaper, ProductCodeId.Mag, ProductCodeId.Mobile, ProductCodeId.PPK,
            ProductCodeId.Magazynier, ProductCodeId.Inwentaryzator, ProductCodeId.Ebi, ProductCodeId.Update)]
        TaxOrder = 23,

        // Codes the administrator wrappers (003 WaproAdmin, 002 RalsavelAdmin) and the services manager (012) name.
        [XmlEnum("61")] [System.ComponentModel.Description("RALSAVEL Kaper (K2)")] K2 = 61,
        /// <summary>
        /// Like K2, each member in this block pairs its number with a Description only, with no
        /// LinkTo, UpgradeCode or BelongsToProduct attached.
        /// </summary>
        [XmlEnum("62")] [System.ComponentModel.Description("KP")] KP = 62,
        [XmlEnum("63")] [System.ComponentModel.Description("Kaper Business")] KB = 63,
        [XmlEnum("64")] [System.ComponentModel.Description("Kaper Mobile")] KM = 64,
        [XmlEnum("65")] [System.ComponentModel.Description("Ressman")] RK = 65,
        [XmlEnum("66")] [System.ComponentModel.Description("Handlowiec")] Handlowiec = 66,
        [XmlEnum("67")] [System.ComponentModel.Description("Sfera Mob")] SferaMob = 67,
        [XmlEnum("68")] [System.ComponentModel.Description("Sfera Handel")] SferaHandel = 68,
        [XmlEnum("69")] [System.ComponentModel.Description("Sfera Mob Odczyt")] SferaMobOdczyt = 69,
        [XmlEnum("70")] [System.ComponentModel.Description("RALSAVEL Sfera GO")] RalsavelSferaGO = 70,
        [XmlEnum("71")] [System.ComponentModel.Description("e-Base")] eBase = 71,
        /// <summary>
        /// WaproSetup closes the block that starts at 61; no member uses the values 73 to 80.
        /// </summary>
        [XmlEnum("72")] [System.ComponentModel.Description("WAPRO Setup")] WaproSetup = 72,

        // Codes the common core (024 Connection, RepositoryFactory) name.
        [XmlEnum("81")] [System.ComponentModel.Description("OFFI")] OFFI = 81,
        /// <summary>
        /// As in the block above, these members carry only XmlEnum and Description.
        /// </summary>
        [XmlEnum("82")] [System.ComponentModel.Description("PRYM")] PRYM = 82,
        [XmlEnum("83")] [System.ComponentModel.Description("RCP")] RCP = 83,
        [XmlEnum("84")] [System.ComponentModel.Description("PRWNET")] PRWNET = 84,
        /// <summary>
        /// Enum.ToString on this member returns "APP_CDN", while XmlSerializer writes "85". Code
        /// that stores names and code that stores numbers therefore see different text for the same
        /// value.
        /// </summary>
        [XmlEnum("85")] [System.ComponentModel.Description("APP_CDN")] APP_CDN = 85
    }
}

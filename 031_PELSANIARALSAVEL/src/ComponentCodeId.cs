using System.Runtime.InteropServices;

namespace PELSANIA.RALSAVEL
{
    /// <summary>
    /// Komponenty pakietu; NONE to wartość nieustawiona, którą WAPROProduct.AllComponents pomija.
    /// </summary>
    [ComVisible(true)]
    public enum ComponentCodeId
    {
        /// <summary>
        /// NONE must stay 0, the default of an unset field. Browsable(false) keeps it out of
        /// property grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        NONE = 0,
        /// <summary>
        /// Description holds the display name. Values follow declaration order, so inserting a
        /// member renumbers every later one for COM callers and stored ints.
        /// </summary>
        [System.ComponentModel.Description("Łącznik")]
        Lacznik,
        [System.ComponentModel.Description("XML Magik")]
        XmlMagik,
        [System.ComponentModel.Description("e-Dokumenty")]
        eDokumenty,
        [System.ComponentModel.Description("e-Poczta")]
        ePoczta,
        /// <summary>
        /// BelongsToProduct is what WAPROProductInstalled uses to list a product's components.
        /// </summary>
        [System.ComponentModel.Description("Ekstraktor firm")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Kaper)]
        KaperEkstraktorFirm,
        [System.ComponentModel.Description("Importer XML")]
        [PELSANIA.RALSAVEL.RD.Base.BelongsToProduct(ProductCodeId.Kaper)]
        KaperImporterXml,
        [System.ComponentModel.Description("Usługi subskrypcyjne")]
        UslugiSubskrypcyjne,
        [System.ComponentModel.Description("e-Usługa")]
        eUsluga,
        [System.ComponentModel.Description("Wysyłka poczty")]
        MailSender,
    }
}

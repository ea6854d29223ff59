/*
 * Gives each buffer enum its own named converter type by closing the generic
 * StringToEnumValueConverter over it. None of these classes adds a member, so every conversion in
 * either direction comes from the base class.
 */
using PELSANIA.RALSAVEL.Common.Base.ValueConverters.Base;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;

namespace PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters
{
    // Each maps its enum to the text column through EnumDbStringValue / Display(Name).
    public class RolaKontrahentaToEnumValueConverter : StringToEnumValueConverter<Rola> { }
    /// <summary>
    /// TypDokumentu and the enums below follow the same one-line pattern, so a new enum needs only
    /// one more such line.
    /// </summary>
    public class TypDokumentuToEnumValueConverter : StringToEnumValueConverter<TypDokumentu> { }
    public class KierunekDokumentuToEnumValueConverter : StringToEnumValueConverter<KierunekDokumentu> { }
    public class SygnaturaDokumentuToEnumValueConverter : StringToEnumValueConverter<SygnaturaDokumentu> { }
    public class ZrodloUtworzeniaToEnumValueConverter : StringToEnumValueConverter<ZrodloUtworzenia> { }
    public class RodzajArtykuluToEnumValueConverter : StringToEnumValueConverter<RodzajArtykulu> { }
    public class UfdWersjaToEnumValueConverter : StringToEnumValueConverter<UfdWersja> { }
    public class KodKomunikatuToEnumValueConverter : StringToEnumValueConverter<KodKomunikatu> { }
}

/*
 * Defines enumerations for remote service providers, system environments and taxpayer or
 * bank-account statuses. RodzajSystemu members carry attributes holding each provider's service
 * URL, TLS 1.2 protocol and certificate name and thumbprint. The status enums map each value to
 * XML names and, where present, to names used by the REST API.
 */
using PELSANIA.RALSAVEL.RD.WPVAT.API.Attributes;
using System.Net;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators
{
  public enum DostawcaSystemu
  {
    MinisterstwoFinansow = 0,
    SyvafenBusinessSolutions = 1
  }

  /// <summary>
  /// Configuration is keyed by provider. Testowy has service and certificate settings for both
  /// providers, while Nieistniejacy and Produkcyjny have them only for MinisterstwoFinansow.
  /// </summary>
  public enum RodzajSystemu
  {
    [CertificateConfig(DostawcaSystemu.MinisterstwoFinansow, CommonName: @"vatgate.example", ThumbPrint: @"9bd7e5fb73675742a3c570e4ffc9e8cf623eaa05")]
    [ServiceConfig(DostawcaSystemu.MinisterstwoFinansow, Url: @"https://www.vatgate.example/Test/", SecurityProtocolType.Tls12, true)]
    Nieistniejacy = -1,
    [ServiceConfig(DostawcaSystemu.SyvafenBusinessSolutions, Url: @"http://docker01.vendor.example:8000", SecurityProtocolType.Tls12, false)]
    [ServiceConfig(DostawcaSystemu.MinisterstwoFinansow, Url: @"https://wl-test.mf.gov.pl/", SecurityProtocolType.Tls12, true)]
    [CertificateConfig(DostawcaSystemu.MinisterstwoFinansow, CommonName: "wl-test.mf.gov.pl", ThumbPrint: "d4ecb0dde8db221f09e05025141caac4d6d8a194")]
    [CertificateConfig(DostawcaSystemu.SyvafenBusinessSolutions, CommonName: "docker01.vendor.example", ThumbPrint: "03FB2E7D58B32F8A9084D61854EF2ECA1EB3E453")]
    Testowy = 0,

    // Produkcyjny
    [CertificateConfig(DostawcaSystemu.MinisterstwoFinansow, CommonName: "wl-api.mf.gov.pl", ThumbPrint: "e2dbacdd71925d4917319dad6d57391d1d3926f3")]
    [ServiceConfig(DostawcaSystemu.MinisterstwoFinansow, Url: @"https://wl-api.mf.gov.pl/", SecurityProtocolType.Tls12, true)]
    Produkcyjny = 1,
  }

  public enum CzynnyPodatnikStatus
  {
    [XmlEnum("Czynny")]
    [RestEnumName("Czynny")]
    Czynny = 1,
    [RestEnumName("Zwolniony")]
    [XmlEnum("Zwolniony")]
    Zwolniony = 0,
    [RestEnumName("Niezarejestrowany")]
    [XmlEnum("Niezarejestrowany")]
    Niezarejestrowany = -1,
    /// <summary>
    /// This value has an XML name but no REST name, unlike the three values above.
    /// </summary>
    [XmlEnum("BrakWRejestrze")] // http://wl-api.mf.gov.pl/diagnostyka/#getVatUsingGET
    BrakWRejestrze = -2


  }

  public enum RachunekBankowyStatus
  {
    /// <summary>
    /// XML and REST names differ here: the REST name "Aktywny" corresponds to JestNaLiscie, and
    /// "Nieaktywny" to NieJestNaLiscie.
    /// </summary>
    [XmlEnum("JestNaLiscie")]
    [RestEnumName("Aktywny")]
    JestNaLiscie = 1,
    [XmlEnum("NieJestNaLiscie")]
    [RestEnumName("Nieaktywny")]
    NieJestNaLiscie = 0,
    [XmlEnum("BrakWRejestrze")] // http://wl-api.mf.gov.pl/diagnostyka/#getVatUsingGET
    BrakWRejestrze = -2
  }

  /// <summary>
  /// The sign carries the outcome: 1 for processed, 0 for nothing processed, and -1 for errors.
  /// </summary>
  public enum WykonanieGrupoweStatus
  {
    Przetworzono = 1,
    NicNiePrzetworzono = 0,
    BledyHTTPiREST = -1,
  }

}

using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Attributes;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI
{
  /// <summary>
  /// Serwis zdalny dostawcy w danym środowisku, wg ServiceConfig i CertificateConfig na RodzajSystemu.
  /// </summary>
  public class SystemZdalny
  {
    /// <summary>
    /// Zmienna środowiskowa zastępująca adres z ServiceConfig (np. http://127.0.0.1:port/ dla serwisu zastępczego).
    /// </summary>
    public const string UrlVariable = "WPVAT_API_URL";

    public RodzajSystemu RodzajSystemu { get; }
    public DostawcaSystemu DostawcaSystemu { get; }
    public ServiceConfigAttribute ServiceConfig { get; }
    public CertificateConfigAttribute CertificateConfig { get; }
    public string Url => Environment.GetEnvironmentVariable(UrlVariable) is string url && url != "" ? url : ServiceConfig.Url;

    public SystemZdalny(RodzajSystemu rodzajSystemu, DostawcaSystemu dostawcaSystemu)
    {
      RodzajSystemu = rodzajSystemu;
      DostawcaSystemu = dostawcaSystemu;
      var field = typeof(RodzajSystemu).GetField(rodzajSystemu.ToString());
      ServiceConfig = field.GetCustomAttributes<ServiceConfigAttribute>().FirstOrDefault(a => a.DostawcaSystemu == dostawcaSystemu)
        ?? throw new ArgumentException($"Brak konfiguracji serwisu {dostawcaSystemu} dla {rodzajSystemu}");
      CertificateConfig = field.GetCustomAttributes<CertificateConfigAttribute>().FirstOrDefault(a => a.DostawcaSystemu == dostawcaSystemu);
    }

    /// <summary>
    /// Certyfikat serwera zgodny z przypiętym (nazwa i odcisk SHA-1).
    /// </summary>
    public bool CertificateValid(X509Certificate certificate) =>
      CertificateConfig != null && certificate != null &&
      new X509Certificate2(certificate).GetNameInfo(X509NameType.SimpleName, false) == CertificateConfig.CommonName &&
      string.Equals(new X509Certificate2(certificate).Thumbprint, CertificateConfig.ThumbPrint, StringComparison.OrdinalIgnoreCase);

    public override string ToString() => $"{DostawcaSystemu} {RodzajSystemu} {Url}";
  }
}

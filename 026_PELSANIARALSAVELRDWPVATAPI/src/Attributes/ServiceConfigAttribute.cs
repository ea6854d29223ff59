using System;
using System.Net;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Attributes
{
  /// <summary>
  /// Adres serwisu danego dostawcy dla środowiska (RodzajSystemu); CertificateRequired - serwer sprawdzany wg CertificateConfig.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
  public sealed class ServiceConfigAttribute : Attribute
  {
    public DostawcaSystemu DostawcaSystemu { get; }
    public string Url { get; }
    public SecurityProtocolType SecurityProtocol { get; }
    public bool CertificateRequired { get; }

    public ServiceConfigAttribute(DostawcaSystemu DostawcaSystemu, string Url, SecurityProtocolType SecurityProtocol, bool CertificateRequired)
    {
      this.DostawcaSystemu = DostawcaSystemu;
      this.Url = Url;
      this.SecurityProtocol = SecurityProtocol;
      this.CertificateRequired = CertificateRequired;
    }
  }

  /// <summary>
  /// Certyfikat serwera danego dostawcy dla środowiska: nazwa (CN) i odcisk SHA-1.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
  public sealed class CertificateConfigAttribute : Attribute
  {
    public DostawcaSystemu DostawcaSystemu { get; }
    public string CommonName { get; }
    public string ThumbPrint { get; }

    public CertificateConfigAttribute(DostawcaSystemu DostawcaSystemu, string CommonName, string ThumbPrint)
    {
      this.DostawcaSystemu = DostawcaSystemu;
      this.CommonName = CommonName;
      this.ThumbPrint = ThumbPrint;
    }
  }
}

/*
 * Holds licence details serialized as the LicenseInfo element of the application parameters:
 * number, computer count, variant, product version and resource. LicenseVariant resolves through
 * the static import of RalsavelAdmin. The int properties stay 0 when their elements are absent.
 */
using System.Xml.Serialization;
using static PELSANIA.RALSAVEL.Administrator.RalsavelAdmin;	
namespace PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.DependentClasses
{
	[XmlRoot(ElementName = "LicenseInfo")]
	public class LicenseInfo
	{
		[XmlElement(ElementName = "LicenseNumber")]
		public string LicenseNumber { get; set; }

        [XmlElement(ElementName = "ComputersNumber")]
		public int ComputersNumber { get; set; }

        [XmlElement(ElementName = "LicenseVariant")]
		public LicenseVariant LicenseVariant { get; set; }

        [XmlElement(ElementName = "ProductVersion")]
		public string ProductVersion { get; set; }

		[XmlElement(ElementName = "Resource")]
		public int Resource { get; set; }
	}
}

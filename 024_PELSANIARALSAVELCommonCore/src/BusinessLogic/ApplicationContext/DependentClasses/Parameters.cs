/*
 * Holds company and user identifiers serialized inside the Parameters element; each stays 0 when
 * its element is absent.
 */
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.DependentClasses
{
	public class Parameters
	{
		[XmlElement(ElementName = "CompanyId")]
		public int CompanyId { get; set; }

		[XmlElement(ElementName = "UserId")]
		public int UserId { get; set; }

	}
}

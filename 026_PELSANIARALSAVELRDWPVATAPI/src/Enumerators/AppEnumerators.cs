using PELSANIA.RALSAVEL.RD.WPVAT.API.Attributes;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators
{
}

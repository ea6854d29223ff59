using System.IO;
using System.Xml.Serialization;
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.Base;
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.DependentClasses;

namespace PELSANIA.RALSAVEL.Fakturka.Core.ApplicationParameters
{
    /// <summary>
    /// Fakturka's parameter set (the same XML as the common one), kept apart from it; Deserialize returns the
    /// instance it loads (009).
    /// </summary>
    [System.Serializable()]
    [XmlRoot(ElementName = "ApplicationParameters")]
    public class ApplicationParameters : ApplicationParametersBase<ApplicationParameters, Parameters>
    {
        public ApplicationParameters() : base() { }

        public static new ApplicationParameters Deserialize(string xmlToDeserialize)
        {
            ApplicationParametersBase<ApplicationParameters, Parameters>.Deserialize(xmlToDeserialize);
            return Instance;
        }
    }
}

/*
 * Holds TNewTransportMean items as one array with no naming attribute, so XmlSerializer's default
 * array mapping sets the element names.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TNewTransportMeans
    {

        private TNewTransportMean[] newTransportMeanField;

        /// <remarks/>
        public TNewTransportMean[] NewTransportMean
        {
            get
            {
                return this.newTransportMeanField;
            }
            set
            {
                this.newTransportMeanField = value;
            }
        }
    }

}

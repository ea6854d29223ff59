/*
 * Holds TAdvancesReference items that XmlSerializer writes as one References element wrapping one
 * Reference element per item, and null items inside the array are skipped.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TAdvances
    {

        private TAdvancesReference[] referencesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", IsNullable = false)]
        public TAdvancesReference[] References
        {
            get
            {
                return this.referencesField;
            }
            set
            {
                this.referencesField = value;
            }
        }
    }

}

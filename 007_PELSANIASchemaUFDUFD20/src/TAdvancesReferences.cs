/*
 * Holds TAdvancesReference items as a plain array with no XmlArrayItem naming, unlike the
 * References array in TAdvances.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TAdvancesReferences
    {

        private TAdvancesReference[] referenceField;

        /// <remarks/>
        public TAdvancesReference[] Reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }
    }

}

/*
 * Groups any number of TReference entries in one array, kept in order for XML serialization.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TMultiReference
    {

        private TReference[] referenceField;

        /// <remarks/>
        public TReference[] Reference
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

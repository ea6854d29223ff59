/*
 * Wraps one TAddField array for XML serialization; a null array is left out of the output.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TAddFields
    {

        private TAddField[] addFieldField;

        /// <remarks/>
        public TAddField[] AddField
        {
            get
            {
                return this.addFieldField;
            }
            set
            {
                this.addFieldField = value;
            }
        }
    }

}

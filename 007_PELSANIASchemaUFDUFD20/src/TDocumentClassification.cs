/*
 * Holds an array of TDocumentCode values; TPreviousDocumentClassification uses the same item type
 * under the name PreviousDocumentCode.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TDocumentClassification
    {

        private TDocumentCode[] documentCodeField;

        /// <remarks/>
        public TDocumentCode[] DocumentCode
        {
            get
            {
                return this.documentCodeField;
            }
            set
            {
                this.documentCodeField = value;
            }
        }
    }

}

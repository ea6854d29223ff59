/*
 * Holds TDocumentCode values under the name PreviousDocumentCode, the same item type that
 * TDocumentClassification keeps as DocumentCode.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TPreviousDocumentClassification
    {

        private TDocumentCode[] previousDocumentCodeField;

        /// <remarks/>
        public TDocumentCode[] PreviousDocumentCode
        {
            get
            {
                return this.previousDocumentCodeField;
            }
            set
            {
                this.previousDocumentCodeField = value;
            }
        }
    }

}

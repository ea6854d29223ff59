/*
 * Holds the TLine items as one array, and their order is the order written to and read from XML.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TLines
    {

        private TLine[] lineField;

        /// <remarks/>
        public TLine[] Line
        {
            get
            {
                return this.lineField;
            }
            set
            {
                this.lineField = value;
            }
        }
    }

}

/*
 * Describes one advance for XML serialization: a number, an amount, two further identifier strings
 * and an sbyte value whose output is controlled by a separate Specified flag. Value-type members
 * without such a flag, like Amount, are written every time the object is serialized.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TAdvancesReference
    {

        private string advanceNumberField;

        /// <summary>
        /// Amount has no Specified partner, so it is written on every serialization; an instance
        /// whose Amount was never set writes 0.
        /// </summary>
        private decimal amountField;

        private string referenceKSeFAdvanceNumberField;

        /// <summary>
        /// An sbyte holds any value from -128 to 127, and this class gives no particular value a
        /// meaning.
        /// </summary>
        private sbyte nonKSeFAndvanceField;

        /// <summary>
        /// Pairs with NonKSeFAndvance through the XmlSerializer Specified naming convention: while
        /// false, the value is left out of the output even if it was set, and reading sets it to
        /// true when the element is present.
        /// </summary>
        private bool nonKSeFAndvanceFieldSpecified;

        private string nonKSeFAndvanceNoField;

        /// <remarks/>
        public string AdvanceNumber
        {
            get
            {
                return this.advanceNumberField;
            }
            set
            {
                this.advanceNumberField = value;
            }
        }

        /// <remarks/>
        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        /// <remarks/>
        public string ReferenceKSeFAdvanceNumber
        {
            get
            {
                return this.referenceKSeFAdvanceNumberField;
            }
            set
            {
                this.referenceKSeFAdvanceNumberField = value;
            }
        }

        /// <remarks/>
        public sbyte NonKSeFAndvance
        {
            get
            {
                return this.nonKSeFAndvanceField;
            }
            set
            {
                this.nonKSeFAndvanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NonKSeFAndvanceSpecified
        {
            get
            {
                return this.nonKSeFAndvanceFieldSpecified;
            }
            set
            {
                this.nonKSeFAndvanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string NonKSeFAndvanceNo
        {
            get
            {
                return this.nonKSeFAndvanceNoField;
            }
            set
            {
                this.nonKSeFAndvanceNoField = value;
            }
        }
    }

}

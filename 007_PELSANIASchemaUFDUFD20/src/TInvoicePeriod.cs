/*
 * Holds a date range as two DateTime values. Neither has a Specified flag, so both are always
 * written; unset dates write DateTime.MinValue, and this class does not check that DateFrom comes
 * before DateTo.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TInvoicePeriod
    {

        private System.DateTime dateFromField;

        private System.DateTime dateToField;

        /// <remarks/>
        public System.DateTime DateFrom
        {
            get
            {
                return this.dateFromField;
            }
            set
            {
                this.dateFromField = value;
            }
        }

        /// <remarks/>
        public System.DateTime DateTo
        {
            get
            {
                return this.dateToField;
            }
            set
            {
                this.dateToField = value;
            }
        }
    }

}

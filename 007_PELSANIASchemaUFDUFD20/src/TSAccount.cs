/*
 * Pairs a Term string with an Amount decimal for TPaymentTerms.SAccount. Amount has no Specified
 * flag, so it is always written, as 0 if never set.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TSAccount
    {

        private string termField;

        private decimal amountField;

        /// <remarks/>
        public string Term
        {
            get
            {
                return this.termField;
            }
            set
            {
                this.termField = value;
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
    }

}

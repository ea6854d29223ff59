/*
 * Gathers a document's payment data: a list of TPaymentTerms, lists of extra bank and factor bank
 * accounts, and an online payment link string. Each array is omitted when null on writing and
 * stays null when its elements are absent on reading; array order is preserved.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TPayment
    {

        private TPaymentTerms[] paymentTermsField;

        /// <summary>
        /// OtherBankAccount and OtherFactorBankAccount are lists separate from the per-term
        /// BankAccount and FactorBankAccount inside each TPaymentTerms.
        /// </summary>
        private TOtherBankAccount[] otherBankAccountField;

        private TOtherFactorBankAccount[] otherFactorBankAccountField;

        private string paymentOnlineLinkField;

        /// <remarks/>
        public TPaymentTerms[] PaymentTerms
        {
            get
            {
                return this.paymentTermsField;
            }
            set
            {
                this.paymentTermsField = value;
            }
        }

        /// <remarks/>
        public TOtherBankAccount[] OtherBankAccount
        {
            get
            {
                return this.otherBankAccountField;
            }
            set
            {
                this.otherBankAccountField = value;
            }
        }

        /// <remarks/>
        public TOtherFactorBankAccount[] OtherFactorBankAccount
        {
            get
            {
                return this.otherFactorBankAccountField;
            }
            set
            {
                this.otherFactorBankAccountField = value;
            }
        }

        /// <remarks/>
        public string PaymentOnlineLink
        {
            get
            {
                return this.paymentOnlineLinkField;
            }
            set
            {
                this.paymentOnlineLinkField = value;
            }
        }
    }

}

/*
 * Mirrors TBankAccount member for member and fills the TPayment.OtherFactorBankAccount array,
 * which sits beside the single FactorBankAccount that each TPaymentTerms holds as a TBankAccount.
 * Because it is a separate type, an instance of one cannot be assigned to the other.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TOtherFactorBankAccount
    {

        /// <summary>
        /// Number is written as given, and null leaves the element out entirely rather than writing
        /// it empty.
        /// </summary>
        private string numberField;

        private string sWIFTField;

        private string bankOwnAccountField;

        private string bankNameField;

        /// <summary>
        /// All five members are independent: setting one never clears or derives another.
        /// </summary>
        private string accountDescriptionField;

        /// <remarks/>
        public string Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        /// <remarks/>
        public string SWIFT
        {
            get
            {
                return this.sWIFTField;
            }
            set
            {
                this.sWIFTField = value;
            }
        }

        /// <remarks/>
        public string BankOwnAccount
        {
            get
            {
                return this.bankOwnAccountField;
            }
            set
            {
                this.bankOwnAccountField = value;
            }
        }

        /// <remarks/>
        public string BankName
        {
            get
            {
                return this.bankNameField;
            }
            set
            {
                this.bankNameField = value;
            }
        }

        /// <remarks/>
        public string AccountDescription
        {
            get
            {
                return this.accountDescriptionField;
            }
            set
            {
                this.accountDescriptionField = value;
            }
        }
    }

}

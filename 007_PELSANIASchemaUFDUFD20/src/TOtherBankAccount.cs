/*
 * Holds the same five string members as TBankAccount (Number, SWIFT, BankOwnAccount, BankName and
 * AccountDescription) and fills the TPayment.OtherBankAccount array, so one payment can carry any
 * number of them.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TOtherBankAccount
    {

        private string numberField;

        /// <summary>
        /// SWIFT is plain text with no length or format check here, so any value is passed to the
        /// XML exactly as set.
        /// </summary>
        private string sWIFTField;

        /// <summary>
        /// BankOwnAccount is a string, not a flag, so it is written exactly as set and omitted when
        /// null.
        /// </summary>
        private string bankOwnAccountField;

        private string bankNameField;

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

/*
 * Holds the details of one bank account as five string members for XML serialization. A null
 * string is left out of the output and stays null when its element is missing on reading.
 * TOtherBankAccount and TOtherFactorBankAccount declare the same five members but are separate
 * types, so values move between them only member by member.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TBankAccount
    {

        /// <summary>
        /// Number is stored as text, so leading zeros and spacing pass through unchanged and are
        /// not checked here.
        /// </summary>
        private string numberField;

        private string sWIFTField;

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

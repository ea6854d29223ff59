/*
 * Carries an email and a phone string, used by TPartiesSeller.ContactInformation; neither value is
 * checked for format here, and a null one is omitted from the output.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TContactInformation
    {

        private string emailField;

        private string phoneField;

        /// <remarks/>
        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }

        /// <remarks/>
        public string Phone
        {
            get
            {
                return this.phoneField;
            }
            set
            {
                this.phoneField = value;
            }
        }
    }

}

namespace PELSANIA.Schema.UFD.UFD_2_0
{
    /// <summary>
    /// Array wrapper for other parties, separate from TParties.OtherParties.
    /// </summary>
    public class TPartiesOtherParties
    {

        private TPartiesOtherParty[] otherPartyField;

        /// <remarks/>
        public TPartiesOtherParty[] OtherParty
        {
            get
            {
                return this.otherPartyField;
            }
            set
            {
                this.otherPartyField = value;
            }
        }
    }

}

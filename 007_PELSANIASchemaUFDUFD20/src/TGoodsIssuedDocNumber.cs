/*
 * Holds document numbers as a string array, kept as text, so no numeric conversion or trimming
 * happens in this class.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TGoodsIssuedDocNumber
    {

        private string[] goodsIssuedDocNumberField;

        /// <remarks/>
        public string[] GoodsIssuedDocNumber
        {
            get
            {
                return this.goodsIssuedDocNumberField;
            }
            set
            {
                this.goodsIssuedDocNumberField = value;
            }
        }
    }

}

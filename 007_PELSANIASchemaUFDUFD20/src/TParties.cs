/*
 * Gathers the parties of a document into one object: seller, buyer, payer, Faktor, invoicee, a
 * list of other parties, a delivery point and a ship-from location. Each member is a separate
 * reference, and null members are omitted when serialized, so a document names only the parties
 * that were set. OtherParties is the only collection here and is written as one wrapping element
 * with one OtherParty child per item.
 */
namespace PELSANIA.Schema.UFD.UFD_2_0
{
    public class TParties
    {

        private TPartiesSeller sellerField;

        private TPartiesBuyer buyerField;

        private TPartiesPayer payerField;

        /// <summary>
        /// The Faktor, Payer and Invoicee types share the same members, including InternalId, which
        /// TPartiesBuyer lacks.
        /// </summary>
        private TPartiesFaktor faktorField;

        private TPartiesInvoicee invoiceeField;

        /// <summary>
        /// Written under the XmlArrayItem name OtherParty; the separate TPartiesOtherParties class
        /// holds the same item type, but this property does not use it.
        /// </summary>
        private TPartiesOtherParty[] otherPartiesField;

        private TDeliveryPoint deliveryPointField;

        private TShipFrom shipFromField;

        /// <remarks/>
        public TPartiesSeller Seller
        {
            get
            {
                return this.sellerField;
            }
            set
            {
                this.sellerField = value;
            }
        }

        /// <remarks/>
        public TPartiesBuyer Buyer
        {
            get
            {
                return this.buyerField;
            }
            set
            {
                this.buyerField = value;
            }
        }

        /// <remarks/>
        public TPartiesPayer Payer
        {
            get
            {
                return this.payerField;
            }
            set
            {
                this.payerField = value;
            }
        }

        /// <remarks/>
        public TPartiesFaktor Faktor
        {
            get
            {
                return this.faktorField;
            }
            set
            {
                this.faktorField = value;
            }
        }

        /// <remarks/>
        public TPartiesInvoicee Invoicee
        {
            get
            {
                return this.invoiceeField;
            }
            set
            {
                this.invoiceeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("OtherParty", IsNullable = false)]
        public TPartiesOtherParty[] OtherParties
        {
            get
            {
                return this.otherPartiesField;
            }
            set
            {
                this.otherPartiesField = value;
            }
        }

        /// <remarks/>
        public TDeliveryPoint DeliveryPoint
        {
            get
            {
                return this.deliveryPointField;
            }
            set
            {
                this.deliveryPointField = value;
            }
        }

        /// <remarks/>
        public TShipFrom ShipFrom
        {
            get
            {
                return this.shipFromField;
            }
            set
            {
                this.shipFromField = value;
            }
        }
    }

}

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Card to be used for MasterCard 3DS
    /// </summary>
    /// <seealso cref="Card.ECommerceCard" />
    public class ECommerceMasterCard3DsCard : ECommerceCard
	{
        /// <summary>
        /// If optional Universal Cardholder Authentication Field data is included, this field 
        /// must contain a valid value among 212, 213, 214, 241, 242, and 243
        /// </summary>
        public string ElectronicCommerceIndicator { get; set; }
        /// <summary>
        /// Field carried with the card for MasterCard 3DS authentication.
        /// </summary>
        public string Ucaf { get; set; }
    }
}

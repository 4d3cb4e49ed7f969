namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Card to be used for Diners Protect Buy
    /// </summary>
    /// <seealso cref="Card.ECommerceCard" />
    public class ECommerceDinersProtectBuyCard : ECommerceCard
	{
        /// <summary>
        /// Carried with the card for this scheme's e-commerce authentication.
        /// </summary>
        public string CardholderAuthenticationVerificationValue { get; set; }
        /// <summary>
        /// If the value wasn't sent to the merchant a default value of 01 (failed 
        /// authentication) can be used, even if it’s 02 (attempted authentication) or 05 
        /// (successful authentication
        /// </summary>
        public string ElectronicCommerceIndicator { get; set; }
        public string Xid { get; set; }
    }
}

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Card to be used for ElvibexSafeKey
    /// </summary>
    /// <seealso cref="Card.ECommerceCard" />
    public class ECommerceElvibexSafeKeyCard : ECommerceCard
	{
        /// <summary>
        /// Carried with the card for this scheme's e-commerce authentication.
        /// </summary>
        public string AmericanExpressVerificationValue { get; set; }
        public string Xid { get; set; }
    }
}

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Card to be used for Visa3DS
    /// </summary>
    /// <seealso cref="Card.ECommerceCard" />
    public class ECommerceVisa3DsCard : ECommerceCard
	{
        /// <summary>
        /// Values carried with the card for Visa 3DS authentication.
        /// </summary>
        public string CardholderAuthenticationAttempt { get; set; }
        public string CardholderAuthenticationVerificationValue { get; set; }
        public string ElectronicCommerceIndicator { get; set; }
        public string Xid { get; set; }
    }
}

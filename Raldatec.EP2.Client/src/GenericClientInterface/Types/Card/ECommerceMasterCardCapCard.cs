namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Card to be used for MasterCard CAP
    /// </summary>
    /// <seealso cref="Card.ECommerceCard" />
    public class ECommerceMasterCardCapCard : ECommerceCard
	{
	    /// <summary>
	    /// Content of CAP card, which can be requested when an account was created by MasterCard on www.masterpass.com.
	    ///
	    /// Used for MasterPass and Maestro Securecode
	    /// </summary>
	    public string ECommerceCardNumber { get; set; }

	    /// <summary>
	    /// Field 101
	    /// Used for MasterPass and Maestro Securecode
	    /// </summary>
	    public int? ECommerceChallenge { get; set; }

	    /// <summary>
	    /// Field 100 
	    /// One Time Password to verificate that user is merchant buyer. 
	    /// Used for MasterPass and Maestro Securecode
	    /// </summary>
	    public string ECommerceOneTimePassword { get; set; }


        /// <summary>
        /// Not used in this message type.
        /// </summary>
        /// <seealso cref="Raldatec.EP2.Client.GenericClientInterface.Types.Card.ECommerceCard.Pan"/>
        /// <returns>Always <c>null</c></returns>
        public override string Pan => null;
    }
}

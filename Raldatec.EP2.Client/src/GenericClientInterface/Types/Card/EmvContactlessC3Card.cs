namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Contactless card for kernel C3.
    /// </summary>
    public class EmvContactlessC3Card : EmvContactlessCard
	{
        /// <summary>
        /// Tag 9F7C Only available with contactless Mastercard AIDS
        /// </summary>
        public byte[] ContactlessCustomerExclusiveData { get; set; }
        /// <summary>
        /// Tag 9F6E Only available with contactless Mastercard AIDS
        /// </summary>
        public byte[] ContactlessFormFactorIndicator { get; set; }
    }
}

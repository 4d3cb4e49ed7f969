/*
 * Represents a contactless EMV card that also carries raw contactless third-party data bytes.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    public class EmvContactlessC2Card : EmvContactlessCard
	{
        public byte[] ContactlessThirdPartyData { get; set; }
    }
}

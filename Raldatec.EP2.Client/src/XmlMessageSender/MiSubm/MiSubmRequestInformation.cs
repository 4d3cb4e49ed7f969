/*
 * Groups the connection, key and identity values that the MI submission sender reads to open a
 * secured session with an acquirer and to fill the header of the message it sends.
 */
using System.Net;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.MiSubm
{
    public class MiSubmRequestInformation
    {
        public DnsEndPoint AcquirerEndPoint { get; set; }
        public string PublicKeyOwnerIdentifier { get; set; }
        public byte[] AcquirerPublicKey { get; set; }
        public PublicKeyFormat AcquirerPublicKeyFormat { get; set; }
        public byte[] ComponentSecret { get; set; }
        public string Ep2SpecVersion { get; set; }
        public string SenderIdentifier { get; set; }
        public byte[] AcqTcDol { get; set; }
    }
}

using System.Net;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.Fe
{
    /// <summary>
    /// Connection and key data for one authorisation or reversal sent to an acquirer. Identifiers
    /// are zero-padded to 8 and 11 characters when the header is built.
    /// </summary>
    public class FeRequestInformation
    {
        public DnsEndPoint AcquirerEndPoint { get; set; }
        public string PublicKeyOwnerIdentifier { get; set; }
        public byte[] AcquirerPublicKey { get; set; }
        public PublicKeyFormat AcquirerPublicKeyFormat { get; set; }
        public byte[] ComponentSecret { get; set; }
        public string Ep2SpecVersion { get; set; }
        public string SenderIdentifier { get; set; }

        /// <summary>
        /// Data object list of the application's acquirer transaction certificate; null gives no TC.
        /// </summary>
        public byte[] AcqTcDol { get; set; }

        /// <summary>
        /// The request is prepared (session and encrypted fields) but not sent.
        /// </summary>
        public bool DontSend { get; set; }
    }
}

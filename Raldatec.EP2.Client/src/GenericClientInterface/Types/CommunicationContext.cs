/*
 * Connection and identity settings for one link: the endpoint, a public key with its owner type
 * and format, the sender identity and component secret, and the EP2 version.
 */
using System.Net;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
   public class CommunicationContext
   {
      public DnsEndPoint EndPoint { get; set; }

      public Ep2KeyOwnerIdentifierType OwnerIdentifierType { get; set; }
      public byte[] PublicKey { get; set; }
      public PublicKeyFormat PublicKeyFormat { get; set; }

      public string SenderIdentifier { get; set; }
      public Ep2SenderIdentifierType SenderIdentifierType { get; set; }
      public byte[] ComponentSecret { get; set; }
      public string Ep2Version { get; set; }
   }
}

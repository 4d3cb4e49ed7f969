using System.IO;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Interfaces
{
    /// <summary>
    /// The header in front of every ep2 message on the wire.
    /// </summary>
    public interface IEp2Header
    {
        /// <summary>Total length in bytes: header plus message.</summary>
        int Length { get; set; }

        /// <summary>Length of the header itself in bytes.</summary>
        int HeaderLength { get; }

        Ep2HeaderVersion HeaderVersion { get; }

        byte[] VersionNumber { get; set; }

        Ep2EncodingInformation EncodingInformation { get; set; }

        Ep2SenderIdentifierType SenderIdentifierType { get; set; }

        string SenderIdentifier { get; set; }

        Ep2KeyOwnerIdentifierType PublicKeyOwnerIdentifierType { get; set; }

        string PublicKeyOwnerIdentifier { get; set; }

        int PublicKeyIndex { get; set; }

        byte[] SessionKeyCryptogram { get; set; }

        /// <summary>MAC of the message hash; null when the message carries none.</summary>
        byte[] MAC { get; set; }

        void Send(Stream stream);
    }
}

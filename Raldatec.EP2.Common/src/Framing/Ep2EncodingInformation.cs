using System;

namespace Raldatec.EP2.Common.Framing
{
    /// <summary>
    /// Encoding information byte of the ep2 header: how the message that follows is secured.
    /// </summary>
    [Flags]
    public enum Ep2EncodingInformation : byte
    {
        /// <summary>No MAC, no encryption.</summary>
        Cleartext = 0x00,
        Unsigned = Cleartext,

        /// <summary>The message carries a MAC.</summary>
        Mac = 0x01,
        Signed = Mac,

        /// <summary>Parts are encrypted with the session key.</summary>
        Encrypted = 0x02,

        /// <summary>Parts are encrypted with a static key.</summary>
        StaticEncrypted = 0x04,

        /// <summary>The security profile is sent along.</summary>
        SecurityProfile = 0x08,

        /// <summary>Administrative message (COI).</summary>
        Administrative = 0x10,
    }
}

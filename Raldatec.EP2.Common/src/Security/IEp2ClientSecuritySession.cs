using System;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security
{
    /// <summary>
    /// Client side of an ep2 security session: a fresh session key, sent to the receiver as
    /// SessionKeyCryptogram, MACs outgoing messages and checks incoming ones.
    /// </summary>
    public interface IEp2ClientSecuritySession : IDisposable
    {
        int Ep2Version { get; }

        byte[] SessionKeyCryptogram { get; }

        byte[] Encrypt(byte[] data, Ep2SessionKeyVariant sessionKeyVariant);

        byte[] Encrypt(byte[] data, Ep2SessionKeyVariant sessionKeyVariant, bool doPadding);

        byte[] EncryptPIN(string pin, string pan);

        bool VerifyIncoming(byte[] mac, byte[] hash);

        byte[] GenerateTC(byte[] dol);

        byte[] Outgoing(byte[] hash);
    }
}

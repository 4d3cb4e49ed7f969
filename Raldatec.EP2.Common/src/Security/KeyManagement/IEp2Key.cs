using System;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.KeyManagement
{
    /// <summary>
    /// An ep2 public key with its protocol fields (EP2 Sec spec 6.1.10).
    /// </summary>
    public interface IEp2Key : IRSAKey
    {
        byte[] OwnerIdentifier { get; }
        byte PublicKeyIndex { get; }
        DateTime ExpirationDate { get; }
        byte HashAlgorithmIndicator { get; }
        byte PublicKeyAlgoIndicator { get; }
        byte[] Hash { get; }
        PublicKeyFormat PublicKeyFormat { get; }
    }
}

namespace Raldatec.EP2.Common.Security.KeyManagement
{
    /// <summary>
    /// Key store of a client: gives the receiver's public key; null when unknown.
    /// </summary>
    public interface IEp2ClientKeyStore
    {
        IEp2Key GetPublicKey(Ep2KeyIdentifier keyIdentifier);
    }
}

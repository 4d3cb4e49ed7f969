namespace Raldatec.EP2.Common.Security.KeyManagement
{
    /// <summary>
    /// Key store of a server: gives its own private key; null when unknown.
    /// </summary>
    public interface IEp2ServerKeyStore
    {
        IRSAKey GetPrivateKey(Ep2KeyIdentifier keyIdentifier);
    }
}

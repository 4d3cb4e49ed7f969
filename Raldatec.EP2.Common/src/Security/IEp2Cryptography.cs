using System.Security.Cryptography;
using Raldatec.EP2.Common.Security.KeyManagement;

namespace Raldatec.EP2.Common.Security
{
    /// <summary>
    /// The ep2 cryptographic operations a security session needs.
    /// </summary>
    public interface IEp2Cryptography
    {
        byte[] EncryptPin(RandomNumberGenerator randomNumberGenerator, string pin, string pan, byte[] key);

        byte[] GenerateMac(byte[] data, byte[] key);

        byte[] RsaEncrypt(byte[] data, Ep2KeyIdentifier keyIdentifier, RandomNumberGenerator randomNumberGenerator, int ep2Version);

        byte[] TripleDesEncrypt(byte[] data, byte[] key, bool doPadding);
    }
}

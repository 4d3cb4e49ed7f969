/*
 * Binds the shared EP2 cryptography to a server key store only, passing no client key store.
 */
using Raldatec.EP2.Common.Security.KeyManagement;

namespace Raldatec.EP2.Common.Security
{
    public class Ep2ServerCryptography : Ep2Cryptography
    {
        public Ep2ServerCryptography(IEp2ServerKeyStore keyStore)
            : base(null, keyStore)
        {
        }
    }
}

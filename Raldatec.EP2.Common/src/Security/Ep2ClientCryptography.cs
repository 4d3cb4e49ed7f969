/*
 * Sets up the shared Ep2Cryptography base with a client key store, passing null as its second
 * constructor argument.
 */
using Raldatec.EP2.Common.Security.KeyManagement;

namespace Raldatec.EP2.Common.Security
{
    public class Ep2ClientCryptography : Ep2Cryptography
    {
        public Ep2ClientCryptography(IEp2ClientKeyStore keyStore) : base(keyStore, null)
        {
        }
    }
}

/*
 * Keeps EP2 keys in a dictionary filled through AddKey, and on lookup returns new key objects
 * built from the stored ones.
 */
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore
{
    public class MemoryKeyStore : IEp2ServerKeyStore, IEp2ClientKeyStore
    {
        private readonly Dictionary<Ep2KeyIdentifier, IEp2Key> keyStore;

        public MemoryKeyStore()
        {
            keyStore = new Dictionary<Ep2KeyIdentifier, IEp2Key>();
        }
        public IEp2Key GetPublicKey(Ep2KeyIdentifier keyIdentifier)
        {
            return keyStore.Where(x => x.Key.Equals(keyIdentifier)).Select(x => new Ep2Key(x.Value){Modulus = x.Value.Modulus, Exponent = x.Value.Exponent}).FirstOrDefault();
        }

        public IRSAKey GetPrivateKey(Ep2KeyIdentifier keyIdentifier)
        {
            // The stored key is cast to IRSAKey, so a stored key that does not implement it throws
            // InvalidCastException.
            return keyStore.Where(x => x.Key.Equals(keyIdentifier)).Select(x => new RSAKey((IRSAKey)x.Value)).FirstOrDefault();
        }

        public void AddKey(Ep2KeyIdentifier keyIdentifier, IEp2Key key)
        {
            // Dictionary.Add throws ArgumentException when the identifier is already present.
            keyStore.Add(keyIdentifier, key);
        }
    }
}

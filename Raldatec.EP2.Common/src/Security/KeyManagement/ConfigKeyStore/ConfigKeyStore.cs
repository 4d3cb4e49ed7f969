/*
 * Serves EP2 public and private keys from a KeyConfigurationSection in the application
 * configuration. The constructor loads the section once and fails if it is missing. Each lookup
 * then scans the ep2keys entries in order and builds a new key object from the first entry whose
 * key type, owner identifier bytes and key index all match.
 */
using System;
using System.Configuration;
using System.Linq;
using Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore
{
    public class ConfigKeyStore : IEp2ServerKeyStore, IEp2ClientKeyStore
    {
        private readonly ConfigElements.KeyConfigurationSection section;
        public ConfigKeyStore()
            :this("ep2KeyStore")
        {
        }

        public ConfigKeyStore(string sectionName)
        {
            section = ConfigurationManager.GetSection(sectionName) as KeyConfigurationSection;
            // A missing section, or one handled by a different section type, gives null from the
            // as cast and ends here with ApplicationException.
            if (section == null)
            {
                throw new ApplicationException("Could not find " + typeof(KeyConfigurationSection).Name + " with name '" + sectionName + "'.");
            }
        }

        public IEp2Key GetPublicKey(Ep2KeyIdentifier keyIdentifier)
        {
            // Returns null when no entry matches. An entry with matching type, owner bytes and
            // index but no D element is still returned here, while GetPrivateKey returns null for
            // the same entry.
            return section.Ep2Keys.Where(x =>x.KeyType == keyIdentifier.KeyType && x.Ep2.OwnerIdentifier.Value.SequenceEqual(keyIdentifier.KeyIdentifier) && x.Ep2.PublicKeyIndex.Value == keyIdentifier.KeyIndex)
                .Select(x => new Ep2Key
                {
                    OwnerIdentifier = x.Ep2.OwnerIdentifier.Value,
                    PublicKeyIndex = x.Ep2.PublicKeyIndex.Value,
                    ExpirationDate = x.Ep2.ExpirationDate.Value,
                    HashAlgorithmIndicator = x.Ep2.HashAlgorithmIndicator.Value,
                    PublicKeyAlgoIndicator = x.Ep2.PublicKeyAlgoIndicator.Value,
                    Hash = x.Ep2.Hash.Value,
                    Modulus = x.RSA.Modulus.Value,
                    Exponent = x.RSA.Exponent.Value,
                })
                .FirstOrDefault();
        }

        public IRSAKey GetPrivateKey(Ep2KeyIdentifier keyIdentifier)
        {
            // The extra D check limits results to entries that hold private parts.
            return section.Ep2Keys.Where(x => x.KeyType == keyIdentifier.KeyType && x.Ep2.OwnerIdentifier.Value.SequenceEqual(keyIdentifier.KeyIdentifier) && x.Ep2.PublicKeyIndex.Value == keyIdentifier.KeyIndex && x.RSA.D.Value != null)
                .Select(x => new RSAKey
                {
                    D = x.RSA.D.Value,
                    DP = x.RSA.DP.Value,
                    DQ = x.RSA.DQ.Value,
                    Exponent = x.RSA.Exponent.Value,
                    InverseQ = x.RSA.InverseQ.Value,
                    Modulus = x.RSA.Modulus.Value,
                    P = x.RSA.P.Value,
                    Q = x.RSA.Q.Value,
                })
                .FirstOrDefault();
        }
    }
}

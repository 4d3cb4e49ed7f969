/*
 * One configured key: its Ep2KeyType from the keyType attribute, plus required ep2 and rsa child
 * elements that hold the EP2 metadata and the RSA parts. ConfigKeyStore matches KeyType together
 * with the ep2 owner identifier and index.
 */
using System.Configuration;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    internal class KeyConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("keyType", IsRequired = true)]
        public Ep2KeyType KeyType
        {
            get { return (Ep2KeyType)this["keyType"]; }
            set { this["keyType"] = value; }
        }

        [ConfigurationProperty("ep2", IsRequired = true)]
        public Ep2ConfigurationElement Ep2
        {
            get { return (Ep2ConfigurationElement) this["ep2"]; }
            set { this["ep2"] = value; }
        }

        [ConfigurationProperty("rsa", IsRequired = true)]
        public RSAConfigurationElement RSA
        {
            get { return (RSAConfigurationElement) this["rsa"]; }
            set { this["rsa"] = value; }
        }
    }
}

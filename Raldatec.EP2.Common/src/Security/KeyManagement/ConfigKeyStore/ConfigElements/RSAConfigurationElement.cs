/*
 * Holds the RSA parts of one configured key as child elements, whose text
 * CustomConfigurationElement decodes from base64 into byte arrays. Only Modulus and Exponent are
 * required, so an entry holding only public parts is valid, and the other six parts are optional.
 * ConfigKeyStore copies Modulus and Exponent into public keys and all eight parts into private
 * keys. It offers a private key only when D is present.
 */
using System.Configuration;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    internal class RSAConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// When D is absent, the configuration system gives an empty element whose Value stays
        /// null. ConfigKeyStore.GetPrivateKey relies on this to skip entries that hold only public
        /// parts.
        /// </summary>
        [ConfigurationProperty("D", IsRequired = false)]
        public CustomConfigurationElement<byte[]> D
        {
            get { return (CustomConfigurationElement<byte[]>) this["D"]; }
            set { this["D"] = value; }
        }

        [ConfigurationProperty("DP", IsRequired = false)]
        public CustomConfigurationElement<byte[]> DP
        {
            get { return (CustomConfigurationElement<byte[]>) this["DP"]; }
            set { this["DP"] = value; }
        }

        [ConfigurationProperty("DQ", IsRequired = false)]
        public CustomConfigurationElement<byte[]> DQ
        {
            get { return (CustomConfigurationElement<byte[]>) this["DQ"]; }
            set { this["DQ"] = value; }
        }

        /// <summary>
        /// Required along with Modulus. Both are copied into every key that GetPublicKey or
        /// GetPrivateKey returns.
        /// </summary>
        [ConfigurationProperty("Exponent", IsRequired = true)]
        public CustomConfigurationElement<byte[]> Exponent
        {
            get { return (CustomConfigurationElement<byte[]>)this["Exponent"]; }
            set { this["Exponent"] = value; }
        }

        [ConfigurationProperty("InverseQ", IsRequired = false)]
        public CustomConfigurationElement<byte[]> InverseQ
        {
            get { return (CustomConfigurationElement<byte[]>) this["InverseQ"]; }
            set { this["InverseQ"] = value; }
        }

        [ConfigurationProperty("Modulus", IsRequired = true)]
        public CustomConfigurationElement<byte[]> Modulus
        {
            get { return (CustomConfigurationElement<byte[]>) this["Modulus"]; }
            set { this["Modulus"] = value; }
        }

        [ConfigurationProperty("P", IsRequired = false)]
        public CustomConfigurationElement<byte[]> P
        {
            get { return (CustomConfigurationElement<byte[]>) this["P"]; }
            set { this["P"] = value; }
        }

        [ConfigurationProperty("Q", IsRequired = false)]
        public CustomConfigurationElement<byte[]> Q
        {
            get { return (CustomConfigurationElement<byte[]>) this["Q"]; }
            set { this["Q"] = value; }
        }
    }
}

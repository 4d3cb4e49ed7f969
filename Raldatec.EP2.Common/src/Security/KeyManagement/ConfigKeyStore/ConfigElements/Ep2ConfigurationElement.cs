/*
 * Groups the EP2 metadata of one configured key, each value stored as a child element and
 * converted by CustomConfigurationElement. OwnerIdentifier and PublicKeyIndex are required, and
 * ConfigKeyStore matches lookups against them. The other four are optional and are copied into the
 * returned Ep2Key.
 */
using System;
using System.Configuration;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    internal class Ep2ConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Compared byte by byte with the requested key identifier through SequenceEqual.
        /// </summary>
        [ConfigurationProperty("OwnerIdentifier", IsRequired = true)]
        public CustomConfigurationElement<byte[]> OwnerIdentifier
        {
            get { return (CustomConfigurationElement<byte[]>) this["OwnerIdentifier"]; }
            set { this["OwnerIdentifier"] = value; }
        }
        [ConfigurationProperty("PublicKeyIndex", IsRequired = true)]
        public CustomConfigurationElement<byte> PublicKeyIndex
        {
            get { return (CustomConfigurationElement<byte>) this["PublicKeyIndex"]; }
            set { this["PublicKeyIndex"] = value; }
        }
        /// <summary>
        /// When an optional child is absent, the configuration system supplies an empty element, so
        /// its Value keeps its type's default: DateTime.MinValue here, 0 for the byte values and
        /// null for Hash.
        /// </summary>
        [ConfigurationProperty("ExpirationDate", IsRequired = false)]
        public CustomConfigurationElement<DateTime> ExpirationDate
        {
            get { return (CustomConfigurationElement<DateTime>) this["ExpirationDate"]; }
            set { this["ExpirationDate"] = value; }
        }
        [ConfigurationProperty("HashAlgorithmIndicator", IsRequired = false)]
        public CustomConfigurationElement<byte> HashAlgorithmIndicator
        {
            get { return (CustomConfigurationElement<byte>) this["HashAlgorithmIndicator"]; }
            set { this["HashAlgorithmIndicator"] = value; }
        }
        [ConfigurationProperty("PublicKeyAlgoIndicator", IsRequired = false)]
        public CustomConfigurationElement<byte> PublicKeyAlgoIndicator
        {
            get { return (CustomConfigurationElement<byte>) this["PublicKeyAlgoIndicator"]; }
            set { this["PublicKeyAlgoIndicator"] = value; }
        }
        [ConfigurationProperty("Hash", IsRequired = false)]
        public CustomConfigurationElement<byte[]> Hash
        {
            get { return (CustomConfigurationElement<byte[]>) this["Hash"]; }
            set { this["Hash"] = value; }
        }
    }
}

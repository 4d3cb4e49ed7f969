/*
 * Root configuration section read by ConfigKeyStore. It has a required ep2keys collection of keys
 * and an optional componentSecrets collection.
 */
using System.Configuration;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    internal class KeyConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Each child of ep2keys is a key element, as set by the collection's AddItemName.
        /// </summary>
        [ConfigurationProperty("ep2keys", IsRequired = true)]
        public KeyConfigurationCollection Ep2Keys
        {
            get { return this["ep2keys"] as KeyConfigurationCollection; }
            set { this["ep2keys"] = value; }
        }

        [ConfigurationProperty("componentSecrets", IsRequired = false)]
        public ComponentSecretConfigurationCollection ComponentSecrets
        {
            get { return this["componentSecrets"] as ComponentSecretConfigurationCollection; }
            set { this["componentSecrets"] = value; }
        }
    }
}

/*
 * Holds the componentSecret child elements of the key configuration section and creates a
 * ComponentSecretConfigurationElement for each. Every entry is keyed by object identity, so two
 * entries with identical content remain separate. It adds typed index access and a typed
 * enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    [ConfigurationCollection(typeof(ComponentSecretConfigurationElement), AddItemName = "componentSecret")]
    internal class ComponentSecretConfigurationCollection : ConfigurationElementCollection, IEnumerable<ComponentSecretConfigurationElement>
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ComponentSecretConfigurationElement();
        }
        
        protected override object GetElementKey(ConfigurationElement element)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(element); // object hash: ConfigurationElement.GetHashCode is content based
        }

        public new ComponentSecretConfigurationElement this[int idx]
        {
            get { return BaseGet(idx) as ComponentSecretConfigurationElement; }
            // Replaces the entry at idx: any existing element there is removed first, then value
            // is inserted at that same position.
            set
            {
                if (BaseGet(idx) != null)
                    BaseRemoveAt(idx);

                BaseAdd(idx, value);
            }
        }

        public new ComponentSecretConfigurationElement this[string key]
        {
            get { return BaseGet(key) as ComponentSecretConfigurationElement; }
            set
            {
                // Unlike the integer indexer, this appends the replacement at the end, so the
                // element's position changes.
                if (BaseGet(key) != null)
                    BaseRemove(key);

                BaseAdd(Count, value);
            }
        }

        public new IEnumerator<ComponentSecretConfigurationElement> GetEnumerator()
        {
            // Count is read once, so the enumeration covers the elements present when it starts.
            var count = Count;
            for (var i = 0; i < count; i++)
                yield return BaseGet(i) as ComponentSecretConfigurationElement;
        }
    }
}

/*
 * Holds the key child elements of the key configuration section and builds a
 * KeyConfigurationElement for each. Entries are keyed by object identity, so entries with equal
 * content are not merged. ConfigKeyStore enumerates it on every lookup.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    [ConfigurationCollection(typeof(KeyConfigurationElement), AddItemName = "key")]
    internal class KeyConfigurationCollection : ConfigurationElementCollection, IEnumerable<KeyConfigurationElement>
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new KeyConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(element); // object hash: ConfigurationElement.GetHashCode is content based
        }

        public new KeyConfigurationElement this[int idx]
        {
            get { return BaseGet(idx) as KeyConfigurationElement; }
            // Removes any element at idx, then inserts value at that same index.
            set
            {
                if (BaseGet(idx) != null)
                    BaseRemoveAt(idx);

                BaseAdd(idx, value);
            }
        }

        public new KeyConfigurationElement this[string key]
        {
            get { return BaseGet(key) as KeyConfigurationElement; }
            // The new element goes at the end, not at the removed element's old position.
            set
            {
                if (BaseGet(key) != null)
                    BaseRemove(key);

                BaseAdd(Count, value);
            }
        }

        public new IEnumerator<KeyConfigurationElement> GetEnumerator()
        {
            // Count is taken once, when enumeration begins.
            var count = Count;
            for (var i = 0; i < count; i++)
                yield return BaseGet(i) as KeyConfigurationElement;
        }
    }
}

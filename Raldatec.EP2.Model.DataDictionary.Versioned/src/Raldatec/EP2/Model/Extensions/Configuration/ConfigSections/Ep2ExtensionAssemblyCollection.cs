/*
 * Holds the ExtensionAssembly entries of the extensions section and lets them be read by position
 * or by key. It also enumerates them as typed elements, which is how the extension loader walks
 * them.
 */
using System.Collections.Generic;
using System.Configuration;

namespace Raldatec.EP2.Model.Extensions.Configuration.ConfigSections
{
    [ConfigurationCollection(typeof(Ep2ExtensionAssemblyElement), AddItemName = "ExtensionAssembly")]
    public class Ep2ExtensionAssemblyCollection : ConfigurationElementCollection, IEnumerable<Ep2ExtensionAssemblyElement>
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new Ep2ExtensionAssemblyElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is whatever the element's GetHashCode returns, not its XmlNamespace
            // attribute.
            return element.GetHashCode();
        }

        public Ep2ExtensionAssemblyElement this[int idx]
        {
            get { return BaseGet(idx) as Ep2ExtensionAssemblyElement; }
            // Replacing by position removes the old entry first, then inserts the new one at the
            // same index.
            set
            {
                if (BaseGet(idx) != null)
                {
                    BaseRemoveAt(idx);
                }
                this.BaseAdd(idx, value);
            }
        }

        public Ep2ExtensionAssemblyElement this[string key]
        {
            get { return BaseGet(key) as Ep2ExtensionAssemblyElement; }
            set
            {
                if (BaseGet(key) != null)
                {
                    this.BaseRemove(key);
                }
                // Unlike the positional setter, this appends the new element at the end instead of
                // reusing the old position.
                this.BaseAdd(base.Count, value);
            }
        }

        /// <summary>
        /// Hides the base non-generic enumerator so that foreach over the collection yields
        /// Ep2ExtensionAssemblyElement directly. Count is read once before the loop.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<Ep2ExtensionAssemblyElement> GetEnumerator()
        {
            int count = this.Count;
            for (int i = 0; i < count; i++)
            {
                yield return this.BaseGet(i) as Ep2ExtensionAssemblyElement;
            }
        }
    }
}

/*
 * Working copy of a data element's definition that records a separate Ep2DataElementState for each
 * container instance, keyed by an integer hash of that instance, and fills in default values for
 * XML elements or attributes that are absent.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    /// <summary>
    /// This class extends the <see cref="Ep2DataElement"/> by the possibility to store states of the element in different container instances
    /// </summary>
    internal class Ep2DataElementWorkingContext : Ep2DataElement
    {
        private Dictionary<int, Ep2DataElementState> states;

        /// <summary>
        /// Takes the property, XML item, conditions and extension flag from copyMe but starts with
        /// no recorded states.
        /// </summary>
        public Ep2DataElementWorkingContext(Ep2DataElement copyMe)
        {
            this.Property = copyMe.Property;
            this.XmlItem = copyMe.XmlItem;
            this.Conditions = copyMe.Conditions;
            this.IsExtension = copyMe.IsExtension;
            this.states = new Dictionary<int, Ep2DataElementState>();
        }

        public Ep2DataElementState GetState(int containerInstanceHash)
        {
            // Instances never recorded report Undefined instead of throwing.
            if (!states.ContainsKey(containerInstanceHash))
            {
                return Ep2DataElementState.Undefined;
            }
            return states[containerInstanceHash];
        }

        public void SetState(int containerInstanceHash, Ep2DataElementState state)
        {
            // Adds on first use and overwrites afterwards, so the last call for a hash wins.
            if (!states.ContainsKey(containerInstanceHash))
            {
                states.Add(containerInstanceHash, state);
            }
            else
            {
                states[containerInstanceHash] = state;
            }
        }

        internal void ApplyDefaultValue(ref XElement xmlElement, XName xName, string defaultValue)
        {
            // Replaces only a missing element and only when a non-empty default exists; through
            // ref the caller's variable gets the new element, e.g. null with default "0" becomes
            // an element with content 0.
            if (!string.IsNullOrEmpty(defaultValue) && xmlElement == null)
            {
                xmlElement = new XElement(xName, defaultValue);
            }
        }

        internal void ApplyDefaultValue(ref XAttribute xmlAttribute, XName xName, string defaultValue)
        {
            if (!string.IsNullOrEmpty(defaultValue) && xmlAttribute == null)
            {
                xmlAttribute = new XAttribute(xName, defaultValue);
            }
        }
    }
}

/*
 * Describes one model property for serialization: the reflected property, a re-encryption
 * key-index property, the XML item attribute, condition attributes, encryption settings and an
 * extension flag.
 */
using System.Collections.Generic;
using System.Reflection;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
	public class Ep2DataElement
	{
		public PropertyInfo Property { get; set; }

		public PropertyInfo ReencryptionKeyIndexProperty { get; set; }

		public Ep2XmlItemAttribute XmlItem { get; set; }

		public List<Ep2ConditionCodeAttribute> Conditions { get; set; }

		public Ep2EncryptedDataElementAttribute EncryptionInfo { get; set; }

		public bool IsExtension { get; set; }
	}
}

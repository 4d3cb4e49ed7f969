/*
 * Base for the message wrappers below; its mandatory specversion is declared as an XML attribute
 * with empty namespace and prefix, so subclasses add only their content container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages
{
	[Ep2XmlItem(Name = "message")]
	public class Message : Ep2Container
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public string Ep2SpecVersion { get; set; }
	}
}

/*
 * Base for every message wrapper in these files. It serialises as the root element named message
 * and carries the mandatory spec version as an attribute with empty namespace and prefix.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages
{
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using System.Xml;

	[Ep2XmlItem(Name = "message")]
	public class Message : Ep2Container
	{
		/// <summary>
		/// Gets or sets ep2specversion
		/// </summary>
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public string Ep2SpecVersion { get; set; }
	}
}

/*
 * Notification element remcfgdatantf. Like ConfigDataNotification, it has an optional msgnum
 * attribute and mandatory acquirer and terminal identifiers, but in place of optional
 * configuration blocks it carries one mandatory RemoveConfigData container, tagged
 * ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	[Ep2XmlItem(Name = "remcfgdatantf")]
	public class RemoveConfigDataNotification : Ep2Container
	{
		/// <summary>
		/// Not nullable, so an unset value stays 0, inside the 0 to 9999 range.
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		[Range(0, 99999999999)]
		[Ep2XmlItem(Name = "AcqID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public long AcquirerId { get; set; }

		/// <summary>
		/// Mandatory, unlike the optional blocks in ConfigDataNotification.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public RemoveConfigData RemoveConfigData { get; set; }

		/// <summary>
		/// Eight characters: four uppercase letters or digits, then four digits.
		/// </summary>
		[RegularExpression( @"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2XmlItem(Name = "TrmID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public string TerminalId { get; set; }
	}
}

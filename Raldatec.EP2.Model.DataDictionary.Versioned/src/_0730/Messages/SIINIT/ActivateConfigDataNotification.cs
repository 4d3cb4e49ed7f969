/*
 * Notification element actcfgdatantf with the same fields and rules as ActivateConfigDataAck: an
 * optional msgnum attribute plus mandatory acquirer and terminal identifiers.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	[Ep2XmlItem(Name = "actcfgdatantf")]
	public class ActivateConfigDataNotification : Ep2Container
	{
		/// <summary>
		/// Not nullable, so an unset value stays 0, which lies inside the 0 to 9999 range.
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
		/// Eight characters: four uppercase letters or digits followed by four digits, e.g.
		/// T1AB0042.
		/// </summary>
		[RegularExpression( @"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2XmlItem(Name = "TrmID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public string TerminalId { get; set; }
	}
}

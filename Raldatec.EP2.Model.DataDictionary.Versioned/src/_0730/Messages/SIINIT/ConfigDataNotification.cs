/*
 * Notification element cfgdatantf with an optional msgnum attribute, mandatory acquirer and
 * terminal identifiers, and six optional nested containers, each tagged ValidateEp2Container, for
 * acquirer, card profile table, certification authority, terminal application, e-commerce and
 * contactless configuration. No block is mandatory, so one notification may hold any subset of
 * them, including none.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	[Ep2XmlItem(Name = "cfgdatantf")]
	public class ConfigDataNotification : Ep2Container
	{
		/// <summary>
		/// Not nullable, so an unset value stays 0, inside the 0 to 9999 range.
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// A reference type, so leaving it null is how an optional block is left out.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public AcquirerConfigData AcquirerConfigData { get; set; }

		/// <summary>
		/// At most eleven digits, bounded by 99999999999.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2XmlItem(Name = "AcqID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public long AcquirerId { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public CardProfileTableData CardProfileTableData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public CertificationAuthData CertificationAuthData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

		/// <summary>
		/// Eight characters: four uppercase letters or digits, then four digits, e.g. T1AB0042.
		/// </summary>
		[RegularExpression( @"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2XmlItem(Name = "TrmID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public string TerminalId { get; set; }
	}
}

/*
 * Models the remcfgdatantf body. It pairs an optional msgnum attribute and mandatory acquirer and
 * terminal ids with a mandatory RemoveConfigData container, which is flagged for nested
 * validation.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
	using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
	using System.ComponentModel.DataAnnotations;
	using System.Xml;

	/// <summary>
	/// Unlike the other acknowledgement and notification bodies here, this one requires a nested
	/// container, RemoveConfigData, between AcqID and TrmID. AcqID may reach eleven digits, hence
	/// long. TrmID must be four uppercase letters or digits followed by four digits, for example
	/// AB120001.
	/// </summary>
	[Ep2XmlItem(Name = "remcfgdatantf")]
	public class RemoveConfigDataNotification : Common.Ep2Container
	{
		/// <summary>
		/// Gets or sets messagenumber
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// Gets or sets acquirerid
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		/// <summary>
		/// Gets or sets removeconfigdata
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public RemoveConfigData RemoveConfigData { get; set; }

		/// <summary>
		/// Gets or sets terminalid
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }

	}
}

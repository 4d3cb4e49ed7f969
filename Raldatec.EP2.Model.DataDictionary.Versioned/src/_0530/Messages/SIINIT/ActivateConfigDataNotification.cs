/*
 * Models the actcfgdatantf body with the same three values as the activation acknowledgement.
 * These are an optional msgnum attribute, a mandatory acquirer id and a mandatory terminal id.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
	using System.ComponentModel.DataAnnotations;
	using System.Xml;

	/// <summary>
	/// msgnum is a non-nullable short limited to 0 to 9999. AcqID is a long because its upper bound
	/// of 99999999999 exceeds int. TrmID rejects empty strings: AB120001 matches, AB12000X does
	/// not.
	/// </summary>
	[Ep2XmlItem(Name = "actcfgdatantf")]
	public class ActivateConfigDataNotification : Common.Ep2Container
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
		/// Gets or sets terminalid
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }

	}
}

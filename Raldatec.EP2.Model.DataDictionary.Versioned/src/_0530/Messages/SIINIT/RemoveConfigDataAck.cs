/*
 * Models the remcfgdataack body. It holds an optional msgnum attribute (0 to 9999), a mandatory
 * acquirer id and a mandatory terminal id, each limited by a data-annotation rule.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
	using System.ComponentModel.DataAnnotations;
	using System.Xml;

	/// <summary>
	/// AcqID ranges from 0 to 99999999999, past int, hence long. The TrmID pattern has no empty
	/// alternative: ZZ991234 passes, while zz991234 or a nine-character value fails.
	/// </summary>
	[Ep2XmlItem(Name = "remcfgdataack")]
	public class RemoveConfigDataAck : Common.Ep2Container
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

/*
 * Acknowledgement element actcfgdataack with an optional msgnum attribute and mandatory acquirer
 * and terminal identifiers; ActivateConfigDataAckMessage nests it.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	[Ep2XmlItem(Name = "actcfgdataack")]
	public class ActivateConfigDataAck : Ep2Container
	{
		/// <summary>
		/// Optional but not nullable, so left unset it stays 0, which still passes the 0 to 9999
		/// range.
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
		/// Eight characters: four uppercase letters or digits, then four digits, e.g. T1AB0042.
		/// </summary>
		[RegularExpression( @"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2XmlItem(Name = "TrmID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public string TerminalId { get; set; }
	}
}

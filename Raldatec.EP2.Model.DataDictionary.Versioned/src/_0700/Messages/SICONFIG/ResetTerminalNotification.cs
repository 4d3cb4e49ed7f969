/*
 * Defines the terminal reset notification: a response message wrapping one resettrmntf container.
 * The container carries the SCID and terminal ID, both mandatory, plus an optional msgnum
 * attribute.
 */
#region
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
	[Ep2ResponseMessage]
	public class ResetTerminalNotificationMessage : Message
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public ResetTerminalNotification ResetTerminalNotification { get; set; }
	}

	[Ep2XmlItem(Name = "resettrmntf")]
	public class ResetTerminalNotification : Ep2Container
	{
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
		[Range(0, 9999)]
		public short MessageNumber { get; set; }

		/// <summary>
		/// The upper bound does not fit an int, so the Range(double, double) overload is used. Up
		/// to eleven digits pass: 99999999999 passes, while 100000000000 and any negative value
		/// fail.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		[Range(0, 99999999999)]
		public long SCId { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; }
	}
}

/*
 * Holds the fields of a cfgdataack XML item: an optional msgnum attribute and mandatory SCID and
 * TrmID elements, each checked by a DataAnnotations range or pattern.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
	[Ep2XmlItem(Name = "cfgdataack")]
	public class ConfigDataAck : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// The double bound allows up to eleven digits, from 0 to 99999999999. A long holds that
		/// value, where an int would overflow.
		/// </summary>
		[Range(0, 99999999999.0)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "SCID")]
		public long SCId { get; set; }
		
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}
}

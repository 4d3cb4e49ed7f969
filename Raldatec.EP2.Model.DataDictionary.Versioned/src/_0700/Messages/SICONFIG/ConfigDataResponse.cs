/*
 * Maps the cfgdatarsp XML element, a configuration response that carries the SCID and terminal ID
 * as mandatory values. It also holds any subset of the optional configuration blocks and an
 * optional AID list. Each nested block is its own container marked with ValidateEp2Container,
 * while the scalar members are flat XML items checked by DataAnnotations ranges and patterns.
 */
#region
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.Common;
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
	[Ep2XmlItem(Name = "cfgdatarsp")]
	public class ConfigDataResponse : Ep2Container
	{
		/// <summary>
		/// Written as the msgnum attribute with no namespace rather than as a child element. Being
		/// a non-nullable short, it cannot hold null, so an object whose msgnum was never set reads
		/// 0, which lies inside the 0 to 9999 range.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
		[Range(0, 9999)]
		public short MessageNumber { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateEp2Container]
		public AcquirerInitServerData AcquirerInitServerData { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateEp2Container]
		public CardProfileTableData CardProfileTableData { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateEp2Container]
		public CertificationAuthData CertificationAuthData { get; set; }

		/// <summary>
		/// Each byte array becomes one AID item inside a ListAID element.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
		public List<byte[]> ListOfAids { get; set; }

		/// <summary>
		///     Mandatory Check Value
		///     Tag for SCID
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		[Range(0, 99999999999)]
		public long SCId { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateEp2Container]
		public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateEp2Container]
		public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateEp2Container]
		public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateEp2Container]
		public TerminalConfigData TerminalConfigData { get; set; }

		/// <summary>
		/// Must be eight characters: four uppercase letters or digits, then four digits. For
		/// example, AB120034 passes, while ab120034 fails on the lowercase letters and ABCD12X4
		/// fails on the letter among the last four.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; }
	}
}

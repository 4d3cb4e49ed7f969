/*
 * Describes the config data response container as XML-mapped properties. Attributes give each
 * property's XML name, its allowed numeric range and whether it is mandatory. Only the acquirer
 * and SCID identifiers are required; every nested block and the AID list is optional.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI
{
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.Xml;

	using Raldatec.EP2.Model.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

	[Ep2XmlItem(Name = "cfgdatarsp")]
	public class ConfigDataResponse : Ep2Container
	{
		/// <summary>
		/// The 0..9999 range fits in a short, and msgnum is written as an XML attribute with no
		/// namespace rather than as a child element.
		/// </summary>
		[Range(0, 9999)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public short MessageNumber { get; set; }

		/// <summary>
		/// Values of up to eleven digits exceed the int range, hence long.
		/// </summary>
		[Range(0, 99999999999L)]
		[Ep2XmlItem(Name = "AcqID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public long AcquirerId { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public AcquirerInitServerData AcquirerInitServerData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public AdminData AdminData { get; set; }

		/// <summary>
		/// Each byte array becomes one AID element inside a ListAID element.
		/// </summary>
		[Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public List<byte[]> ListOfAids { get; set; }

		[Range(0, 99999999999L)]
		[Ep2XmlItem(Name = "SCID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public long SCId { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public TerminalConfigData TerminalConfigData { get; set; }
	}
}

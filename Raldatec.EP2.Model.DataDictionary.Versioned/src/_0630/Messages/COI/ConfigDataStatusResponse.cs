/*
 * Mirrors the config data response container, but its acquirer, admin and terminal blocks use
 * status variants. It keeps the same cfgdatarsp element name, the same ranges and the same
 * condition codes. The acquirer and SCID identifiers are mandatory and everything else is
 * optional.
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
	public class ConfigDataStatusResponse : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public short MessageNumber { get; set; }

		[Range(0, 99999999999L)]
		[Ep2XmlItem(Name = "AcqID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public long AcquirerId { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }

		/// <summary>
		/// This property is named AdminData although typed as AdminDataStatus, unlike the other two
		/// status blocks, whose property names carry the Status suffix.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public AdminDataStatus AdminData { get; set; }

		/// <summary>
		/// Serialised as a ListAID element holding one AID element per byte array.
		/// </summary>
		[Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public List<byte[]> ListOfAids { get; set; }

		/// <summary>
		/// SCID shares AcquirerId's 0..99999999999 range and its mandatory condition.
		/// </summary>
		[Range(0, 99999999999L)]
		[Ep2XmlItem(Name = "SCID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public long SCId { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }
	}
}

/*
 * Models a configuration data response: ConfigDataResponseMessage wraps one mandatory
 * ConfigDataResponse container. That container is written as the cfgdatarsp element and holds six
 * optional nested configuration containers, an optional byte-array list, an optional message
 * number, and a mandatory SCID and terminal id.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ConfigDataResponseMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public ConfigDataResponse ConfigDataResponse { get; set; }
	}

	[Ep2XmlItem(Name = "cfgdatarsp")]
	public class ConfigDataResponse : Ep2Container
	{
		/// <summary>
		/// Being a short, an unset number stays 0, which is inside the 0 to 9999 range; it is
		/// written as the msgnum attribute with no namespace rather than as a child element.
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public AcquirerInitServerData AcquirerInitServerData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public CardProfileTableData CardProfileTableData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public CertificationAuthData CertificationAuthData { get; set; }

		/// <summary>
		/// Each byte array in the list becomes one AID item inside the ListAID item.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
		public List<byte[]> ListOfAids { get; set; }

		/// <summary>
		/// The upper bound of eleven nines does not fit an int, so RangeAttribute's double overload
		/// applies.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "SCID")]
		public long SCId { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalConfigData TerminalConfigData { get; set; }

		/// <summary>
		/// Exactly eight characters: four uppercase letters or digits, then four digits. AB120042
		/// passes, while ab120042 and AB12004 fail; RegularExpressionAttribute lets null and empty
		/// values through.
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}

}

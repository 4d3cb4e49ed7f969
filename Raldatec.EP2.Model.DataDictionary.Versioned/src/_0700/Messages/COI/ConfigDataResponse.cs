using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using System.Xml;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI
{
	/// <summary>
	/// Serialized as the "cfgdatarsp" element, the same element name ConfigDataStatusResponse uses,
	/// so the two classes describe alternative shapes of one message. MessageNumber must stay
	/// within 0 to 9999 and AcquirerId and SCId within 0 to 99999999999, which needs a long because
	/// it exceeds the int range.
	/// </summary>
	[Ep2XmlItem(Name = "cfgdatarsp")]
	public class ConfigDataResponse : Ep2Container {

		// The message number of the corresponding cfgDataReq
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name="msgnum", NodeType=XmlNodeType.Attribute, NamespaceString="", NamespacePrefix="")]
		public short MessageNumber { get; set; }

		// The identification of the acquirer for which the terminal configuration is requested.
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name="AcqID")]
		public long AcquirerId { get; set; }

		// Data that are only used during terminal installation.
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public AcquirerInitServerData AcquirerInitServerData { get; set; }

		// Some messages to be shown to the operator and/or the cardholder. Only items which shall be shown to the operator are listed below.
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public AdminData AdminData { get; set; }

		// List of application identifiers (AIDs) used by multi-application smart cards. The list can be ordered according to a priority requested by the acquirer. This does not mean that the card application maintains the priority order. The POI always have to negotiate the application to be used with the card.
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
		public List<byte[]> ListOfAids { get; set; }

		// Shop management (information belonging to the merchant)
		
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name="SCID")]
		public long  SCId { get; set; }

		// All information relevant to the terminal configuration.
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalConfigData TerminalConfigData { get; set; }
	} // End of class - do not place any non-schema-class code below this line!
} // End of namespace

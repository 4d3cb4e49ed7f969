/*
 * Declares the config data response: a Message wrapper around the "cfgdatarsp" container, which
 * repeats the SCID and terminal ID keys and carries the returned configuration. Each configuration
 * block is marked optional, so a response may hold any mix of them or none, and each block that is
 * present is validated as a nested container. The Ep2RequestMessage attribute sets MAC encoding
 * and non-streamed request and response processing.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.Mac)]
    public class ConfigDataResponseMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// Optional, but a non-nullable short, so an unset value reads as 0, which lies inside the
        /// 0 to 9999 range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public CardProfileTableData CardProfileTableData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// Per its attribute arguments, the list serialises as a "ListAID" element with one "AID"
        /// child per byte array. No length limit is placed on the entries here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// The upper bound does not fit an int, so RangeAttribute's double overload is used. An
        /// unset SCId is 0 and passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }
        
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }
        
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }        
    }
}

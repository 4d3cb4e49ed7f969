/*
 * Declares a message whose only payload is a mandatory actcfgdataack container, flagged as a
 * MAC-encoded request message and processed without streaming in either direction. The container
 * has an optional msgnum attribute and two mandatory elements, SCID and TrmID, each bounded by a
 * data-annotation range or pattern.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.Mac)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }

    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits, for
        /// example AB121234; lowercase letters or a ninth character fail.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}

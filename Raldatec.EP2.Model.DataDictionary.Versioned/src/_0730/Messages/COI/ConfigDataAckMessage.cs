/*
 * Declares the acknowledgement response for the config data exchange. ConfigDataAckMessage holds
 * one mandatory cfgdataack container. ConfigDataAck carries an optional message number plus
 * mandatory acquirer and SCID values, and attributes shape each one's XML name, range and presence
 * check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        /// <summary>
        /// Sent as the msgnum XML attribute with no namespace. The 0 to 9999 range fits in Int16,
        /// whose maximum is 32767.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }
    }
}

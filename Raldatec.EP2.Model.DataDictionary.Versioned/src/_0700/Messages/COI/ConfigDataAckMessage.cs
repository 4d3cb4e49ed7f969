/*
 * Models the configuration data acknowledgement response. ConfigDataAckMessage is marked as a
 * response message and wraps one mandatory ConfigDataAck container, written as the element
 * cfgdataack. The container's attributes declare the XML name, mandatory or optional status and
 * value range of each field.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "",
            NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }
    }
}

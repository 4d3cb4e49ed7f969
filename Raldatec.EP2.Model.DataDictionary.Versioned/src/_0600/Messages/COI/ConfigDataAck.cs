using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI
{
    /// <summary>
    /// Config Data Acknowledgement Message.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
        /// <summary>
        /// Gets or sets the ConfigData Acknowledgement container element.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    /// <summary>
    /// Represents the Config Data Acknowledgement container element.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        /// <summary>
        /// Gets or sets the message number identifier.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(
            Name = "msgnum",
            NodeType = XmlNodeType.Attribute,
            NamespaceString = "",
            NamespacePrefix = ""
        )]
        public short MessageNumber { get; set; }


        /// <summary>
        /// Gets or sets the Acquirer identifier.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }


        /// <summary>
        /// Gets or sets the Service Network identifier.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }
    }
}

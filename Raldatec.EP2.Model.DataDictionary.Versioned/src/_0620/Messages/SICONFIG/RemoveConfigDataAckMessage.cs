using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// C02 Acknowledge receipt of remove configuration data
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class RemoveConfigDataAckMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveConfigDataAckMessage"/> class.
        /// </summary>
        public RemoveConfigDataAckMessage() : base()
        {
        }

        /// <summary>
        /// Gets or sets the remove configuration data acknowledgement.
        /// </summary>
        /// <value>
        /// The remove configuration data acknowledgement.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }

    /// <summary>
    /// Body of the C02 acknowledgement, serialized as the "remcfgdataack" element. SCId and
    /// TerminalId are mandatory, while MessageNumber is optional and written as an XML attribute
    /// rather than a child element. SCId is held in a long because its range runs up to
    /// 99999999999, which needs eleven digits and is more than an int can hold. TerminalId has to
    /// match the terminal ID pattern, so a lowercase or shorter ID fails validation.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdataack")]
    public class RemoveConfigDataAck : Ep2Container
    {
        /// <summary>
        /// Gets or sets the message number.
        /// </summary>
        /// <value>
        /// The message number.
        /// </value>
        [Range(MinMaxValues.MessageNumberMin, MinMaxValues.MessageNumberMax)]
        [Ep2XmlItem(Name = Ep2Items.MessageNumber, NodeType = XmlNodeType.Attribute)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the supplier contract identifier.
        /// </summary>
        /// <value>
        /// The supplier contract identifier.
        /// </value>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.ScId)]
        public long SCId { get; set; }

        /// <summary>
        /// Gets or sets the terminal identifier.
        /// </summary>
        /// <value>
        /// The terminal identifier.
        /// </value>
        [RegularExpression(ValidationConstrains.TerminalIdPattern)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.TerminalId)]
        public string TerminalId { get; set; }
    }
}

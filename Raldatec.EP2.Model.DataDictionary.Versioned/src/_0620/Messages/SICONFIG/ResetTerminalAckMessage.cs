using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// C04 Acknowledge reset terminal notification
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ResetTerminalAckMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResetTerminalAckMessage"/> class.
        /// </summary>
        public ResetTerminalAckMessage() : base()
        {
        }

        /// <summary>
        /// Gets or sets the reset terminal ack.
        /// </summary>
        /// <value>
        /// The reset terminal ack.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ResetTerminalAck ResetTerminalAck { get; set; }
    }

    /// <summary>
    /// Body of the C04 acknowledgement, which answers a C03 reset terminal notification and carries
    /// the same three fields. SCId and TerminalId are mandatory, while MessageNumber is optional
    /// and is written as an XML attribute. SCId is a long because its range reaches 99999999999,
    /// eleven digits, which does not fit in an int. The element name comes from the shared message
    /// name constants, not from a literal.
    /// </summary>
    [Ep2XmlItem(Name = MessageNames.ResetTerminalAck)]
    public class ResetTerminalAck : Ep2Container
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

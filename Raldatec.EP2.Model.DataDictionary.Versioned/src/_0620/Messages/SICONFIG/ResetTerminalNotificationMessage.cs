using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// C03 Reset terminal notification
    /// </summary>
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResetTerminalNotificationMessage"/> class.
        /// </summary>
        public ResetTerminalNotificationMessage() : base()
        {
        }

        /// <summary>
        /// Gets or sets the reset terminal notification.
        /// </summary>
        /// <value>
        /// The reset terminal notification.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }
    }

    /// <summary>
    /// Body of the C03 notification, with the same field set as its C04 acknowledgement. SCId and
    /// TerminalId are mandatory; MessageNumber is optional and serialized as an attribute. SCId is
    /// a long because its range tops out at 99999999999, which is past the int limit. TerminalId
    /// must match the shared terminal ID pattern, or validation rejects the message.
    /// </summary>
    [Ep2XmlItem(Name = MessageNames.ResetTerminalNotification)]
    public class ResetTerminalNotification : Ep2Container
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
        /// Gets or sets the supplier contract id.
        /// </summary>
        /// <value>
        /// The supplier contract id.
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

using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// C07 Remove configuration data notification
    /// </summary>
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveConfigDataNotificationMessage"/> class.
        /// </summary>
        public RemoveConfigDataNotificationMessage() : base()
        {
        }

        /// <summary>
        /// Gets or sets the remove configuration data notification.
        /// </summary>
        /// <value>
        /// The remove configuration data notification.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Body of the C07 notification, serialized as the "remcfgdatantf" element. The nested
    /// RemoveConfigData is mandatory and is validated as a container in its own right, so a fault
    /// inside it fails the whole notification. MessageNumber is optional and goes out as an
    /// attribute, not a child element. SCId stays a long because its allowed range reaches
    /// 99999999999, beyond the int limit. TerminalId must match the terminal ID pattern.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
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
        /// Gets or sets the remove configuration data.
        /// </summary>
        /// <value>
        /// The remove configuration data.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public RemoveConfigData RemoveConfigData { get; set; }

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

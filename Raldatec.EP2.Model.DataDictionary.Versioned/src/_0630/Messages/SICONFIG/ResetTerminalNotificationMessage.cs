using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG
{
    /// <summary>
    /// This message is used by the acquirer to notify to the terminal that it must be reset.
    /// </summary>
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }
    }

    /// <summary>
    /// Body of the reset notification, serialized as the "resettrmntf" element. It carries only the
    /// identifying fields: the optional msgnum attribute (0 to 9999), a mandatory SCID (0 to
    /// 99999999999) and a mandatory terminal ID. It holds no nested data container, unlike the
    /// removal notification.
    /// </summary>
    [Ep2XmlItem(Name = "resettrmntf")]
    public class ResetTerminalNotification : Ep2Container
    {
        /// <summary>
        /// [Optional, sender]
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long SCId { get; set; }

        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }
    }
}

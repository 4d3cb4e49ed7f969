/*
 * Defines the response message that tells a terminal its configuration data was removed, together
 * with the "remcfgdatantf" body it wraps. The message holds the body as one mandatory container,
 * and validation descends into it. The body holds an optional message number attribute, a
 * mandatory SCID and terminal ID, and a mandatory RemoveConfigData container, which is validated
 * in turn. RemoveConfigDataAckMessage answers it with the same SCID and terminal ID rules but
 * without the removed-data container.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG
{
    /// <summary>
    /// This message is used by the acquirer to notify the terminal that config data removed.
    /// </summary>
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }

    /// <summary>
    /// The message number is written as an XML attribute and must be 0 to 9999. Left unset, the
    /// short is 0, which passes. The SCID allows up to eleven digits, for example 99999999999,
    /// which exceeds int and so needs a long. The terminal ID must be four uppercase letters or
    /// digits followed by four digits: "AB1C1234" matches, while "ab1c1234" fails on its lowercase
    /// letters.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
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

        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RemoveConfigData RemoveConfigData { get; set; }
    }
}

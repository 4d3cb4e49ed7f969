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
    /// This message is used by the acquirer to notify the terminal that the configdata log session is ended.
    /// </summary>
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public SessionEnd SessionEnd { get; set; }
    }

    /// <summary>
    /// Raldatec ConfigData Logging on Acquirer side (additional to KAZAN 3.3.0)
    /// </summary>
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        /// <summary>
        /// [Optional, sender]
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Mandatory, receiver]
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long SCId { get; set; }

        /// <summary>
        /// [Mandatory, receiver]
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        /// <summary>
        /// Indicates the local date at which the session ends.<br />
        /// - Format = YYYYMMDD
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "LocDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string LocalDate { get; set; }

        /// <summary>
        /// Indicates the local time at which the session ends.<br />
        /// - Format = «HH[MM[SS]]»
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "LocTime")]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string LocalTime { get; set; }
    }
}

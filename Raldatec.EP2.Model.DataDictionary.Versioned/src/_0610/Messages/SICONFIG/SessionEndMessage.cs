using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    /// <summary>
    /// Ends the configuration session that SessionStartMessage opened. The wrapped element is
    /// mandatory and is validated as a nested container.
    /// </summary>
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        /// <summary>
        /// This message is the ADAPTER response to session start request. The terminal configuration session
        /// has been terminated and will be reset whenever terminal configuration data is altered.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public SessionEnd SessionEnd { get; set; }
    }

    /// <summary>
    /// Serialized as "sessend". LocDate is checked as a yyyyMMdd date, for example "20240131".
    /// LocTime's pattern ends in "?", so an empty string passes it even though the field is
    /// mandatory. A filled value must be a 24-hour HHMMSS time, for example "235959" is accepted
    /// and "240000" is not.
    /// </summary>
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        /// <summary>
        /// The message 
        /// number that may be used by the adapter to sequence 
        /// responses to unsolicited messages.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unique terminal identifier assigned by the adapter.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }

        /// <summary>
        /// Unique terminal identifier assigned by the adapter.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }

        /// <summary>
        /// Date of the local time. Format: CCYYMMDD, CC-century, YY-year, MM-month, DD-day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "LocDate")]
        public String LocalDate { get; set; }

        /// <summary>
        /// Time in local time. Format: HHMMSS, HH-hour, MM-minutes, SS-seconds.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "LocTime")]
        public String LocalTime { get; set; }
    }

}

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Common;
    using Common.Attributes;
    using Validation;
    using Enums = Common.Enums;

    /// <summary>
    /// Serialized as the "sessend" element. It adds the terminal's local date and time to the usual
    /// identifiers. LocDate is checked against the "yyyyMMdd" format, for example "20240131".
    /// LocTime follows HHmmss on a 24-hour clock: hours 00..23, minutes and seconds 00..59, so
    /// "235959" passes and "240000" does not. Both date and time are kept as strings, so the exact
    /// text sent is preserved. msgnum stays in 0..9999, SCID in 0..99999999999, and TrmID must
    /// match four upper-case alphanumerics plus four digits.
    /// </summary>
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        /// <summary>
        /// Gets or sets the message number.
        /// </summary>
        /// <value>
        /// The message number.
        /// </value>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the sc identifier.
        /// </summary>
        /// <value>
        /// The sc identifier.
        /// </value>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Range(0, 9_9999_9999_9)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Gets or sets the terminal identifier.
        /// </summary>
        /// <value>
        /// The terminal identifier.
        /// </value>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets the local date.
        /// </summary>
        /// <value>
        /// The local date.
        /// </value>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "LocDate")]
        public string LocalDate { get; set; }

        /// <summary>
        /// Gets or sets the local time.
        /// </summary>
        /// <value>
        /// The local time.
        /// </value>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem(Name = "LocTime")]
        public string LocalTime { get; set; }
    }
}

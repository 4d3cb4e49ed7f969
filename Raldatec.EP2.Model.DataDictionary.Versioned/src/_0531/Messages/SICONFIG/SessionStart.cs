namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Common;
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Serialized as the "sessstart" element. ConfDlMode normally allows only 0 or 1. When the
    /// ConfigDownloadModeTransmitLog deviation applies, the second RangeDeviation widens it to
    /// 0..10. Changing either bound changes which modes validate. msgnum is an attribute in
    /// 0..9999. SCID is up to eleven digits and stored as a long. TrmID must be four upper-case
    /// alphanumerics followed by four digits.
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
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
        /// Gets or sets the configuration download mode.
        /// </summary>
        /// <value>
        /// The configuration download mode.
        /// </value>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [RangeDeviation(minimum: 0, maximum: 1)]
        [RangeDeviation(minimum: 0, maximum:10, deviations: Model.Common.Deviations.ConfigDownloadModeTransmitLog)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode { get; set; }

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
    }
}

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Common;
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Serialized as the "resettrmntf" element. It has the same identifier rules as the reset
    /// acknowledgement. msgnum is an attribute in 0..9999. SCID is up to eleven digits, hence a
    /// long. TrmID is four upper-case alphanumerics followed by four digits.
    /// </summary>
    [Ep2XmlItem(Name = "resettrmntf")]
    public class ResetTerminalNotification : Ep2Container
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
    }
}

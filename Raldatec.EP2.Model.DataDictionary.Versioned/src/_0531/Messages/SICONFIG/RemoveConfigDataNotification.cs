namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Common;
    using Common.Attributes;
    using Container;
    using Enums = Common.Enums;

    /// <summary>
    /// Serialized as the "remcfgdatantf" element. Besides the identifiers, the RemoveConfigData
    /// container is mandatory and is validated recursively, so a notification without it fails
    /// validation. msgnum is an unprefixed, namespace-free attribute in 0..9999. SCID stays within
    /// eleven digits (0..99999999999) and needs a long. TrmID must match four upper-case
    /// alphanumerics plus four digits.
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
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the remove configuration data.
        /// </summary>
        /// <value>
        /// The remove configuration data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public RemoveConfigData RemoveConfigData { get; set; }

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

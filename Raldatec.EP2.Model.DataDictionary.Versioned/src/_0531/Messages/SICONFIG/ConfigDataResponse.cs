namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Common;
    using Common.Attributes;
    using Container;
    using Enums = Common.Enums;

    /// <summary>
    /// Container serialized as the "cfgdatarsp" element. Only SCID and TrmID are mandatory. Every
    /// configuration block and the AID list is optional, so a response may carry any subset of
    /// them, or none, next to the two identifiers. Each block marked ValidateEp2Container is
    /// validated as a nested container when present. ListOfAids has no such marker, so its byte
    /// arrays are checked only against the list item mapping: they are written as "AID" children of
    /// a "ListAID" element. MessageNumber is a short limited to 0..9999, four decimal digits, well
    /// inside the short range. SCId is a long because its upper bound, 99999999999 (eleven nines),
    /// exceeds int.MaxValue (2147483647). TerminalId must be four upper-case letters or digits
    /// followed by four digits, for example "AB120042". Lower-case letters or any other length fail
    /// the pattern.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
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
        /// Gets or sets the acquirer initialize data.
        /// </summary>
        /// <value>
        /// The acquirer initialize data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Gets or sets the card profile table data.
        /// </summary>
        /// <value>
        /// The card profile table data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public CardProfileTableData CardProfileTableData { get; set; }

        /// <summary>
        /// Gets or sets the certification authority data.
        /// </summary>
        /// <value>
        /// The certification authority data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// Gets or sets the list AIDs.
        /// </summary>
        /// <value>
        /// The list AIDs.
        /// </value>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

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
        /// Gets or sets the terminal application configuration data.
        /// </summary>
        /// <value>
        /// The terminal application configuration data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// Gets or sets the terminal application configuration data e commerce.
        /// </summary>
        /// <value>
        /// The terminal application configuration data e commerce.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        /// <summary>
        /// Gets or sets the terminal contactless application configuration data.
        /// </summary>
        /// <value>
        /// The terminal contactless application configuration data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData 
        {
            // The getter and setter carry no logic. The same optional, container-validated rules
            // as the other configuration blocks apply.
            get; 
            set;
        }

        /// <summary>
        /// Gets or sets the terminal configuration data.
        /// </summary>
        /// <value>
        /// The terminal configuration data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public TerminalConfigData TerminalConfigData { get; set; }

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

using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT
{
    /// <summary>
    /// Opens a session and is secured with the security extension MAC encoding. Request and
    /// response are each handled as a whole rather than as a stream.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// The nested container is validated as a whole and must always be present.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public SessionStart SessionStart { get; set; }
    }

    /// <summary>
    /// Root element sessstart. AcquirerId and TerminalId are mandatory here as well, along with
    /// ConfigDownloadMode, which only accepts 0 or 1.
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Versioned.Common.Ep2Container
    {
        /// <summary>
        /// The msgnum attribute is written without a namespace prefix, and values over 9999 fail
        /// validation.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unambiguously identifies an Acquirer within an NoI. It is used in the binding of a
        /// Terminal to an Acquirer for communication purposes.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Identifies the configuration data download mode.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode { get; set; }

        /// <summary>
        /// Identifies a Terminal.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}

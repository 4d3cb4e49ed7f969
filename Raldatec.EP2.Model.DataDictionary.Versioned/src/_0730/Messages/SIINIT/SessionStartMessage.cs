namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
    using System.ComponentModel.DataAnnotations;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System.Xml;

    /// <summary>
    /// 
    ///     First message of session initialization Procedure:
    ///    
    ///     ||--------------||         SIINIT/SessStart        ||-------------||
    ///     ||     POS      || -----------------------------&gt; ||   Acquirer  ||
    ///     ||              ||         SIINIT/SessStartResp    ||    Host     ||
    ///     ||              || &lt;----------------------------- ||             ||
    ///     ||--------------||                                 ||-------------||
    ///    
    /// The message is secured with a MAC using the security extensions.
    ///     
    ///    SessStart Element "msgnum": Optional message number, sent as attribute.
    ///    [:msgnum, min=0, max=9999]
    ///    
    ///    SessStart Element "AcqID": Unique acquirer identifier (mandatory).
    ///    [:AcqID, min=0, max=99999999999]
    ///    
    ///    SessStart Element "ConfDlMode": Configuration download mode (mandatory).
    ///    [:ConfDlMode, min=0, max=1]
    ///    
    ///    SessStart Element "TrmID": Unique terminal identifier (mandatory).
    ///    [REGEX ^[A-Z0-9]{4}[0-9]{4}$]
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// Mandatory; the nested attribute checks on SessionStart only run because of
        /// ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public SessionStart SessionStart { get; set; }
    }

    /// <summary>
    /// Serialised as the sessstart element. The message attribute marks it as the first message of
    /// a session and secures it with a security-extension MAC.
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Needs a long because 99999999999 exceeds the int range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId  { get; set; }

        /// <summary>
        /// Only 0 or 1 are accepted; a short is kept to match the other numeric fields.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode { get; set; }

        /// <summary>
        /// Same terminal id format as in every other message: four alphanumerics, then four digits.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}

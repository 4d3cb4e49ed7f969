/*
 * Declares the request message that opens a session. It is flagged FirstMessageOfSession and uses
 * security-extension MAC encoding, unlike the plain MAC messages in SICONFIG. Its mandatory
 * sessstart container carries an optional msgnum, plus a mandatory acquirer ID, configuration
 * download mode and terminal ID, each bounded by a range or pattern.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class SessionStartMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public SessionStart SessionStart { get; set; }
    }

    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        [Ep2XmlItem(Name = "ConfDlMode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        public short ConfigDownloadMode { get; set; }

        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}

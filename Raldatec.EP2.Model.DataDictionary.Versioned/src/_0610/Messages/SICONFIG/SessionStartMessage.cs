using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    /// <summary>
    /// Opens the session: FirstMessageOfSession is set only on this message, and it is the only one
    /// here using SecurityExtensionMac encoding. Neither request nor response is streamed.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// This message is used by the terminal to request terminal configuration updates from the acquirer. The exchange of messages between a terminal and the adapter affiliated with its acquirer constitutes a terminal configuration session. A terminal is said to be in configuration session mode when the session
        /// start message has been sent and until the session end message has been received.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public SessionStart SessionStart { get; set; }
    }

    /// <summary>
    /// Serialized as "sessstart". ConfDlMode normally accepts only 0 or 1, but when the
    /// ConfigDownloadModeTransmitLog deviation applies it accepts 0 to 10. A value such as 5 is
    /// therefore valid only under that deviation.
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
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
        /// Indicator sent from the terminal that provides information about the
        /// actions taken by the terminal to process the configuration data.
        /// </summary>
        [RangeDeviation(0, 1)]
        [RangeDeviation(0, 10, Deviations.ConfigDownloadModeTransmitLog)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public Int16 ConfigDownloadMode { get; set; }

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
    }
}

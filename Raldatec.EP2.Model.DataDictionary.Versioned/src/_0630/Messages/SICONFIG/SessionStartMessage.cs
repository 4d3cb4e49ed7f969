using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG
{
    /// <summary>
    /// This message is used by the acquirer to notify the terminal that the config data log session
    /// is started. The acquirer indicates the type of config data log.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public SessionStart SessionStart { get; set; }
    }

    /// <summary>
    /// Body of the session start, serialized as the "sessstart" element. The outer message opens
    /// the session and uses security-extension MAC encoding, unlike the acknowledgements, which use
    /// plain MAC. SCID and the terminal ID follow the same rules as in the other session messages.
    /// By default ConfDlMode accepts only 0 or 1. Under the ConfigDownloadModeTransmitLog deviation
    /// the accepted range widens to 0 through 10, which admits the Raldatec values 5 and 10.
    /// Because this is a range check, every value in between, such as 7, also passes under that
    /// deviation. The mode is mandatory, yet as a short it defaults to 0 when left unset, and 0
    /// selects the creation state.
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        /// <summary>
        /// [Optional, sender]
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long SCId { get; set; }

        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        /// <summary>
        /// This DE indicates the type of config data logging. When the value of this DE is 01,
        /// the config data logging is started in the update state (the config data is versioned already
        /// and only need to be updated). This value will be used by more or alively the majority of
        /// terminals.
        /// 
        /// When the value of this DE is 00, the config data logging is started in the creation state,
        /// (the config data are beeing versioned first). This is an exceptional case (e.g, for
        /// generation of a new config data set).
        /// 
        /// Raldatec defined:
        /// When the value of this DE is 05, the config data logging is started in the creation state,
        /// but the terminal only transmits a config data log. This case is used for read only config data logging.
        /// 
        /// When the value of this DE is 10, the config data logging is started in the creation state,
        /// but terminal starts the config data update immediately. With finish the update, the terminal
        /// deletes its stored config data. This case is used for erasing the terminal config data.
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "ConfDlMode")]
        [RangeDeviation(0, 1)]
        [RangeDeviation(0, 10, Deviations.ConfigDownloadModeTransmitLog)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short ConfigDownloadMode { get; set; }
    }
}

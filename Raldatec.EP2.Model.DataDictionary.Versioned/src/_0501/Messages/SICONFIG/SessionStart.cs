using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    // SessionStart - CP SI START
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        /// <summary>
        /// Number of the message
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Configuration download mode to be applied for
        /// this terminal session
        /// </summary>
        [Ep2XmlItem(Name = "ConfDlMode")]
        [RangeDeviation(0, 1)]
        [RangeDeviation(0, 10, Model.Common.Deviations.ConfigDownloadModeTransmitLog)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short ConfigDownloadMode { get; set; }

        /// <summary>
        /// The terminal ID.  Globally unique
        /// counter which is independent of vendor or
        /// hardware type.  IDs are unique for Data
        /// Sets #1 and #2.  Note : XML DB schema
        /// accommodates 12 characters.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TerminalId { get; set; }

        /// <summary>
        /// The Shared Configuration ID designates
        /// which configuration set the CP should use.
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public long SCId { get; set; }
    }
}

/*
 * Defines the sessstart container: an optional msgnum attribute, the mandatory terminal and SCId
 * identifiers, and a mandatory ConfDlMode value whose allowed range depends on deviation settings.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Two RangeDeviation attributes apply: 0 to 1 with no deviation named, and 0 to 10 tied to
        /// Deviations.ConfigDownloadModeTransmitLog, so a value of 5 falls only in the second
        /// range.
        /// </summary>
        [RangeDeviation(0, 1)]
        [RangeDeviation(0, 10, Deviations.ConfigDownloadModeTransmitLog)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0d, 99999999999d)]
        public long SCId { get; set; }
    }
}

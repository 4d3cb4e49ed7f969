/*
 * Defines the body of a session start, written as sessstart. It carries the configuration download
 * mode, SC ID, terminal ID and an optional message number, and SessionStartMessage wraps one
 * instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        #region Properties enumerated in messages.xsd
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Carries two RangeDeviation attributes: a base range of 0 to 1, and a wider range of 0 to
        /// 10 tied to the ConfigDownloadModeTransmitLog deviation. This class itself does not
        /// choose between them.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        [RangeDeviation(0, 1)]
        [RangeDeviation(0, 10, Raldatec.EP2.Model.Common.Deviations.ConfigDownloadModeTransmitLog)]
        public short ConfigDownloadMode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0d, 99999999999d)]
        public Int64 SCId { get; set; }
        
        /// <summary>
        /// Eight characters: four upper-case letters or digits, then four digits, as in AB121234.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
        #endregion
    }

}

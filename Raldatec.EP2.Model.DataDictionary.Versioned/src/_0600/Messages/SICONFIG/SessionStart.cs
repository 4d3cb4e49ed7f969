/*
 * Models the session start container, sessstart. It carries a configuration download mode next to
 * the message number, SCID and TrmID fields.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.Xml;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Two RangeDeviation attributes bound this value: 0 to 1 with no deviation named, and 0 to
        /// 10 tied to Deviations.ConfigDownloadModeTransmitLog. A value such as 5 therefore fits
        /// only under the second.
        /// </summary>
        [RangeDeviation(0, 1)]
        [RangeDeviation(0,10, Deviations.ConfigDownloadModeTransmitLog)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode { get; set; }

        /// <summary>
        /// Up to eleven digits; the literal binds Range's double overload.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Same eight-character terminal ID pattern as every other container shown.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}

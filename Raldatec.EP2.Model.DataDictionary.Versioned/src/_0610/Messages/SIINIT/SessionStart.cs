/*
 * Defines the "sessstart" container, which carries a mandatory acquirer ID, configuration download
 * mode and terminal ID plus an optional message number; SessionStartMessage carries it as its
 * body.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT
{
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Uses the same eleven-digit range as in SessionEnd, so the property is a long.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Only 0 or 1 pass the range; because a short defaults to 0, an unset mode still validates
        /// as 0.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}

/*
 * Defines the sessend container: the usual msgnum, TerminalId and SCId fields plus the local date
 * and time, both kept as strings checked by format rules.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0d, 99999999999d)]
        public long SCId { get; set; }

        /// <summary>
        /// Checked against the yyyyMMdd pattern: eight digits with no separators.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "LocDate")]
        public string LocalDate { get; set; }

        /// <summary>
        /// Six digits HHmmss with hours 00 to 23: 235959 matches, 240000 does not; the whole group
        /// is optional, so a string with no characters also matches.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem(Name = "LocTime")]
        public string LocalTime { get; set; }
    }
}

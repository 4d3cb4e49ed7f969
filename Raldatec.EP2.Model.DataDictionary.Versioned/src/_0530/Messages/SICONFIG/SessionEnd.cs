/*
 * Describes the sessend container. It has the usual msgnum, SCID and TrmID fields plus a mandatory
 * local date and local time. Both are kept as strings and checked by pattern, not parsed into date
 * types here.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Same eleven-digit range as the other SCID fields, enforced through the double
        /// RangeAttribute overload.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Checked by the ValidateDateTimeOffset attribute against the yyyyMMdd format: a
        /// four-digit year, two-digit month and two-digit day with no separators.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "LocDate")]
        public string LocalDate { get; set; }

        /// <summary>
        /// Matches HHmmss with hours 00 to 23 and minutes and seconds 00 to 59. For example, 235959
        /// passes and 240000 fails. The whole group is optional, so an empty string also matches.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "LocTime")]
        public string LocalTime { get; set; }
    }
}

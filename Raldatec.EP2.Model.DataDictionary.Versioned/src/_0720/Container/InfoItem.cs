using System;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Element for one item the terminal prompts for. The bypass flag is a short limited to 0 or 1
    /// rather than a bool, so the numeric form is what gets validated. Lengths and the text code
    /// run from 0 to 999. A null InfoItemMinLength means no minimum. InfoItemValue is TagMandatory,
    /// not Mandatory, so its condition differs from the other required fields. The format and value
    /// strings accept only characters from the listed ranges, which leaves out U+007F through
    /// U+009F and anything above U+00FF.
    /// </summary>
    [Ep2XmlItem(Name = "InfoItem")]
    public class InfoItem : Ep2Container
    {
        /// <summary>
        /// Indicates if the info item may be bypassed (0 or 1).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "InfoItemBypasFlag")]
        public short InfoItemBypasFlag { get; set; }

        /// <summary>
        /// Format of InfoItemValue
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "InfoItemFmt")]
        public string InfoItemFormat { get; set; }

        /// <summary>
        /// Length of InfoItemValue.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "InfoItemLength")]
        public short InfoItemLength { get; set; }

        /// <summary>
        /// minimum length of input. If not set - no minimum length.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "InfoItemMinLength")]
        public short? InfoItemMinLength { get; set; }

        /// <summary>
        /// Code of the text shown for the info item.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "InfoItemTextcode")]
        public short InfoItemTextcode { get; set; }

        /// <summary>
        /// Value of the field defined by the InfoItemTextcode
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "InfoItemValue")]
        public string InfoItemValue { get; set; }
    }
}

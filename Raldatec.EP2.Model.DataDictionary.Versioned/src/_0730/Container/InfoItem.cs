/*
 * Declares the info item container as a plain property bag with no logic of its own. Each property
 * pairs an Ep2XmlItem element name and an Ep2ConditionCode with standard DataAnnotations limits,
 * so any code that maps or checks Ep2Container types reads its rules from these attributes. Like
 * the other containers in this namespace, the class derives from Ep2Container and adds only
 * properties.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable InconsistentNaming

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// The mandatory numbers are non-nullable shorts, so an unset one reads as 0 and still passes
    /// its Range(0, ...) check. InfoItemMinLength is nullable, and RangeAttribute treats null as
    /// valid. Both text fields accept only characters U+0000 to U+007E and U+00A0 to U+00FF, with
    /// InfoItemFormat capped at 8 characters and InfoItemValue at 20.
    /// </summary>
    [Ep2XmlItem(Name = "InfoItem")]
    public class InfoItem : Ep2Container
    {
        /// <summary>
        /// Installment; Info Only
        /// </summary>
        [Ep2XmlItem(Name = "InfoItemBypasFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 1)]
        public short InfoItemBypasFlag { get; set; }

        /// <summary>
        /// Installment; Info Field Format
        /// </summary>
        [Ep2XmlItem(Name = "InfoItemFmt")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string InfoItemFormat { get; set; }

        /// <summary>
        /// Installment; Info Field Length
        /// </summary>
        [Ep2XmlItem(Name = "InfoItemLength")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short InfoItemLength { get; set; }

        /// <summary>
        /// Installment; Min Info Field Length
        /// </summary>
        [Ep2XmlItem(Name = "InfoItemMinLength")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? InfoItemMinLength { get; set; }

        /// <summary>
        /// Installment; Info Field Textcode
        /// </summary>
        [Ep2XmlItem(Name = "InfoItemTextcode")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short InfoItemTextcode { get; set; }

        /// <summary>
        /// Installment; Additional Info
        /// </summary>
        [Ep2XmlItem(Name = "InfoItemValue")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        public string InfoItemValue { get; set; }
    }
}

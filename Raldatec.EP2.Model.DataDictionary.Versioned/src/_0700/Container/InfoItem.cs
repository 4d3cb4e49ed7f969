/*
 * Defines an info item through a bypass flag, format, length bounds, text code and value, checked
 * with DataAnnotations. Four fields are Mandatory, InfoItemMinLength is Optional and nullable, and
 * InfoItemValue alone is TagMandatory.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "InfoItem")]
    public class InfoItem : Ep2Container
    {
        /// <summary>
        /// A non-nullable short that is never set reads 0, which lies inside Range(0, 1), so an
        /// unset flag still validates.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "InfoItemBypasFlag")]
        public short InfoItemBypasFlag { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF, so 'é' passes while
        /// U+0080 to U+009F or '€' fail; a null or empty string skips the regex, and StringLength
        /// caps the text at 8 characters.
        /// </summary>
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InfoItemFmt")]
        public string InfoItemFormat { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InfoItemLength")]
        public short InfoItemLength { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InfoItemMinLength")]
        public short? InfoItemMinLength { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InfoItemTextcode")]
        public short InfoItemTextcode { get; set; }

        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InfoItemValue")]
        public string InfoItemValue { get; set; }
    }
}

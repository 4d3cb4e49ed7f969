using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Contains information about the interface type
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container" />
    [Ep2XmlItem(Name = "InfoItem")]
    public class InfoItem : Ep2Container
    {
        /// <summary>
        /// Gets or sets the information item format.
        /// </summary>
        /// <value>
        /// The information item format.
        /// </value>
        [StringLength(8)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InfoItemFmt")]
        public string InfoItemFormat { get; set; }

        /// <summary>
        /// Gets or sets the length of the information item.
        /// </summary>
        /// <value>
        /// The length of the information item.
        /// </value>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InfoItemLength")]
        public short InfoItemLength { get; set; }

        /// <summary>
        /// Gets or sets the information item text.
        /// </summary>
        /// <value>
        /// The information item text.
        /// </value>
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InfoItemText")]
        public string InfoItemText { get; set; }

        /// <summary>
        /// Gets or sets the information item value.
        /// </summary>
        /// <value>
        /// The information item value.
        /// </value>
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InfoItemValue")]
        public string InfoItemValue { get; set; }
    }
}

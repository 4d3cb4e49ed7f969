/*
 * An EP2 container written as ThCurr that pairs a currency code with a random-selection threshold
 * held as raw bytes. Both properties are Mandatory in any direction.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;
using System.ComponentModel.DataAnnotations;
using Ep2Attributes = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2Attributes::Ep2XmlItem(Name = "ThCurr")]
    public class ThresholdRandomSelection : Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container
    {
        /// <summary>
        /// Limited to 0 through 999, the same bound used for currency codes in the other containers
        /// here.
        /// </summary>
        [Range(0, 999)]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// At most four bytes; the attribute checks only the length, and a null array passes it.
        /// </summary>
        [MaxLength(4)]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "ThRandom")]
        public byte[] ThresholdRandom { get; set; }
    }
}

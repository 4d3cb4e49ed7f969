/*
 * Maps the ThCurr element, which pairs a mandatory currency code from 0 to 999 with a mandatory
 * ThRandom value.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "ThCurr")]
    public class ThresholdRandomSelection : Common.Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 999)][Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Held as at most four raw bytes; no numeric range applies to it.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][MaxLength(4)][Ep2XmlItem(Name = "ThRandom")]
        public byte[] ThresholdRandom { get; set; }
    }
}

/*
 * Pairs a currency code with a threshold value for random selection, read and written as the
 * ThCurr XML element.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "ThCurr")]
    public class ThresholdRandomSelection : Ep2Container
    {
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        #pragma warning disable CA1720 // Identifier contains type name
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name

        /// <summary>
        /// Mandatory byte array of up to 4 bytes. As a byte array it gets a length check only, not
        /// a value range.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ThRandom")]
        public byte[] ThresholdRandom { get; set; }
    }
}

/*
 * Holds a mandatory transaction currency code in the range 0 to 999 and its exponent in the range
 * 0 to 99. Both are value types, so they are always present. ToString writes them out one after
 * the other.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#pragma warning disable 618

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /**
     * <summary>Currency Data</summary>
     */
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        /**
         * <summary>Transaction Currency</summary>
         */
        [Ep2XmlItem(Name = "TrxCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short TrxCurrency { get; set; }

        /**
         * <summary>Transaction Currency Exponent</summary>
         */
        [Ep2XmlItem(Name = "TrxCurrE")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public byte TrxCurrencyExponent { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Because the right operand is a string, the short is converted and the two are
            // concatenated rather than added, with no separator: currency 756 and exponent 2 give
            // "7562".
            return TrxCurrency + TrxCurrencyExponent.ToString();
        }
    }
}

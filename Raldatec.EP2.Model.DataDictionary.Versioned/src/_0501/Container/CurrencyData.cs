/*
 * Pairs a numeric transaction currency code, limited to 0 to 999, with its exponent, limited to 0
 * to 99, and is marked for DOM handling when streamed.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurr")]
        public short TrxCurrency { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxCurrE")]
        public byte TrxCurrencyExponent { get; set; }

        /// <summary>
        /// Joins the two numbers with no separator, e.g. code 756 with exponent 2 gives "7562"; the
        /// empty string makes this string concatenation rather than numeric addition.
        /// </summary>
        public override string ToString()
        {
            return TrxCurrency + "" + TrxCurrencyExponent;
        }
    }
}

/*
 * Pairs a transaction currency code with its exponent as a container mapped to the CurrData XML
 * element.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        [Ep2XmlItem(Name = "TrxCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short TrxCurrency { get; set; }

        [Ep2XmlItem(Name = "TrxCurrE")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public byte TrxCurrencyExponent { get; set; }

        public override string ToString()
        {
            return string.Concat(TrxCurrency, TrxCurrencyExponent);
        }
    }
}

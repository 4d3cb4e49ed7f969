/*
 * Pairs a transaction currency code with its exponent and renders both as one string. Both
 * properties are non-nullable, so an unset value is 0, which passes both ranges.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        public override string ToString()
        {
            // There is no separator: 978 and 2 give "9782", and so do 97 and 82, so the string
            // cannot be split back into its parts.
            return string.Concat(TrxCurrency, TrxCurrencyExponent);
        }
        
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurr")]
        public short TrxCurrency { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxCurrE")]
        public byte TrxCurrencyExponent { get; set; }
    }
}

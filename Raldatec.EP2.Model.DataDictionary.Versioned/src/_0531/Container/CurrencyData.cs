/*
 * Declares the currency data container with two mandatory fields, a transaction currency code of
 * up to three digits and its exponent, plus a ToString that joins them.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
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

        public override string ToString()
        {
            // The empty string forces string concatenation instead of numeric addition, so
            // TrxCurrency 756 with exponent 2 yields "7562", not 758.
            return TrxCurrency + "" + TrxCurrencyExponent;
        }
    }
}

/*
 * Holds a transaction's currency as a mandatory numeric code in the range 0 to 999 and a mandatory
 * exponent in the range 0 to 99. For XML the container is named "CurrData", with child items
 * "TrxCurr" and "TrxCurrE", and ToString joins the two numbers into one string.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        /// <summary>
        /// Transaction Currency (FFI 9064, DE-49)
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short TrxCurrency { get; set; }

        /// <summary>
        /// Transaction Currency Exponent (FFI 9065)
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurrE")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public byte TrxCurrencyExponent { get; set; }

        public override string ToString()
        {
            // The values are joined with no separator, so currency 978 with exponent 2 gives
            // "9782".
            return $"{TrxCurrency}{TrxCurrencyExponent}";
        }
    }
}

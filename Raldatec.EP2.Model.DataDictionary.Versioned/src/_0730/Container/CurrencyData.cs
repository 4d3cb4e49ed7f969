using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using extReg = Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Both fields are non-nullable value types, so an unset instance still carries currency 0 and
    /// exponent 0. Validation accepts these because both ranges include 0.
    /// </summary>
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        /// <summary>
        /// The 3-digit numeric ISO numeric currency code of the currency the transaction is conducted in
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, extReg.Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurr")]
        public short TrxCurrency { get; set; }

        /// <summary>
        /// The 1-digit exponent of the currency which the transaction is conducted in
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, extReg.Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxCurrE")]
        public byte TrxCurrencyExponent { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // The code and exponent are concatenated with no separator. For example, currency 756
            // with exponent 2 gives "7562". Values are not zero-padded, so 5 with exponent 12
            // gives "512", the same as 51 with exponent 2.
            return $"{TrxCurrency}{TrxCurrencyExponent}";
        }
    }
}

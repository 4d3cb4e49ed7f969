using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Item container holding currency data
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container" />
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        /// <summary>
        /// Gets or sets the TRX currency.
        /// </summary>
        /// <value>
        /// The TRX currency.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurr")]
        public short TrxCurrency { get; set; }

        /// <summary>
        /// Gets or sets the TRX currency exponent.
        /// </summary>
        /// <value>
        /// The TRX currency exponent.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxCurrE")]
        public byte TrxCurrencyExponent { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // The left operand is a short, so this is string concatenation, not numeric addition:
            // currency 756 with exponent 2 gives "7562". Without separators the result is not
            // unique, e.g. 75 with exponent 62 gives the same text.
            return TrxCurrency + TrxCurrencyExponent.ToString();
        }
    }
}

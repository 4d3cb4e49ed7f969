using System;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using ValidationContext = System.ComponentModel.DataAnnotations.ValidationContext;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <inheritdoc />
    /// <summary>
    /// SWAA 8.33
    /// </summary>
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Common.Ep2Container
    {
        /// <summary>
        /// Gets or sets the transaction currency.
        /// </summary>
        /// <value>
        /// The transaction currency.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurr")]
        public short TrxCurrency { get; set; }

        /// <summary>
        /// Gets or sets the currency exponent.
        /// </summary>
        /// <value>
        /// The currency exponent.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxCurrE")]
        public byte TrxCurrencyExponent { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Both numbers are joined with no separator and no zero padding. For example, currency
            // 978 with exponent 2 gives "9782", and currency 97 with exponent 82 gives the same
            // text. The result therefore cannot be split back into its two values, so nothing
            // should parse it.
            return string.Concat(this.TrxCurrency, this.TrxCurrencyExponent);
        }
    }
}

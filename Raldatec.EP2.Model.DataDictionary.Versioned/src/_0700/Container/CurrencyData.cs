using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Currency of the transaction amounts. TreatAsDom marks it for DOM handling when streamed.
    /// </summary>
    [Ep2XmlItem(Name = "CurrData")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container
    {
        /// <summary>
        /// Application Currency Code
        /// This is the ISO 4217 numeric code of the currency applicable to the transaction “amounts”.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurr")]
        public Int16 TrxCurrency { get; set; }

        /// <summary>
        /// Currency Exponent – exponent value for currency. Based on the currency internal conversion.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxCurrE")]
        public byte TrxCurrencyExponent { get; set; }

        public override string ToString()
        {
            // Code and exponent are joined with no separator and no padding. Code 978 with
            // exponent 2 gives "9782", which cannot be told apart from code 97 with exponent 82.
            return $"{TrxCurrency}{TrxCurrencyExponent}";
        }
    }
}

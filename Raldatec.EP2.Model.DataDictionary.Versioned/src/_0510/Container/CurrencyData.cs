/*
 * Holds a transaction currency code and its exponent, and renders both as a single digit string.
 */
using System;

using Ep2Xml = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    [Ep2Xml.Attributes.Ep2XmlItem(Name = "CurrData")]
    [Ep2Xml.Attributes.Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Xml.Ep2Container
    {
        /// <summary>
        /// Because of `= default` the code starts at 0, which lies inside 0–999, so an unset code
        /// still passes the range check.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "TrxCurr")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        public short TrxCurrency { get; set; } = default;

        /// <summary>
        /// A byte could hold up to 255, but Range narrows it to 0–99.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "TrxCurrE")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.Range(0, 99)]
        public byte TrxCurrencyExponent { get; set; } = default;

        /// <summary>
        /// Joins the two numbers with no separator or padding, so code 756 with exponent 2 gives
        /// "7562".
        /// </summary>
        public override string ToString()
        {
            return TrxCurrency.ToString() + TrxCurrencyExponent;
        }
    }
}

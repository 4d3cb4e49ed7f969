/*
 * Pairs a numeric currency code with a default authorisation amount.
 */
using System;

using Ep2Xml = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    [Ep2Xml.Attributes.Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Ep2Xml.Ep2Container
    {
        /// <summary>
        /// A short easily holds the 0–999 range.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "CurrCode")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The upper bound is sixteen nines written as a double literal, which is well beyond int's
        /// range, so the amount needs a long.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "DefAuthAmt")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.Range(0, 9999999999999999d)]
        public long AuthorisationAmount { get; set; }
    }
}

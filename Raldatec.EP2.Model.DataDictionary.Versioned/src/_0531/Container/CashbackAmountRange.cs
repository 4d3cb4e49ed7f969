/*
 * Describes one cashback limit set (XML element "CBRng") for a single currency. It holds the
 * currency code and three amounts, all mandatory and limited by DataAnnotations ranges.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CBRng")]
    public class CashbackAmountRange : Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container
    {
        /// <summary>
        /// A numeric code from 0 to 999. Because the type is non-nullable, an unset value is 0 and
        /// still passes the range check.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The type is nullable even though the field is mandatory, so a missing value is left as
        /// null. The Range attribute only checks values that are present, from 0 to 1E16.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0d, 1E+16)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "MaxCBAmt")]
        public long? MaxCashbackAmount { get; set; }

        /// <summary>
        /// The same bounds as the maximum apply here. Each amount is range-checked on its own.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0d, 1E+16)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "MinCBAmt")]
        public long? MinCashbackAmount { get; set; }

        /// <summary>
        /// The smallest purchase amount at which cashback is offered, limited to 0 through 1E16
        /// like the other amounts.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0d, 1E+16)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory)]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        public long? MinPurchaseAmountForCashback { get; set; }
    }
}

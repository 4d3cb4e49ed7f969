/*
 * Defines a transaction amount range for one currency, with a maximum and a minimum amount held as
 * plain long values. The XML names and value rules come from the attributes on the class and its
 * members.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    /// <summary>
    /// All three members are Mandatory in any direction. The amounts allow up to 16 decimal digits,
    /// which fits within long because long reaches about 9.2 times ten to the eighteenth.
    /// </summary>
    [Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Ep2Container
    {
        /// <summary>
        /// TAG: 9F42
        /// Field order: 1040
        /// Required: Mandatory
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Field order: 1041
        /// Required: Mandatory
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount { get; set; }

        /// <summary>
        /// Field order: 1042
        /// Required: Mandatory
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount { get; set; }
    }
}

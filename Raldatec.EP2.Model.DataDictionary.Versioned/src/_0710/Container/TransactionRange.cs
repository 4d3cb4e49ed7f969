/*
 * Gives the smallest and largest transaction amount allowed for one currency, written as the
 * TrxRng element with all three children mandatory in any direction.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// The amounts may reach 999,999,999,999, which is beyond the int maximum of about 2.1 billion,
    /// so they are held in long. The currency code, limited to 0 to 999, fits in a short.
    /// </summary>
    [Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Ep2Container
    {
        /// <summary>
        ///     Currency code
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        ///     The Maximum Transaction Amount Allowed
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount { get; set; }

        /// <summary>
        ///     The Minimum Transaction Amount Allowed
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount { get; set; }
    }
}

using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    /// <summary>
    /// TrxRng is the element name used wherever a configuration part embeds this container.
    /// </summary>
    [Ep2XmlItem(Name = "TrxRng")]
    /// <summary>
    /// Transaction Range
    /// Container type used by several Configuration part types.
    /// </summary>
    public class TransactionRange : Ep2Container
    {
        /// <summary>
        /// Tag 5F2A
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Tags  DFAD07, DFAD08, DFAD10, DFAD18
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount { get; set; }

        /// <summary>
        /// Tags DFAD09, DFAD0B, DFAD11, DFAD19
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount { get; set; }
    }
}

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Common = Raldatec.EP2.Model.Common;

    /// <summary>
    /// Interface version 2.7: Ep2Container: ThresholdRandomSelection contains values which are used to specify an upper limit for random selection.
    /// </summary>
    [Ep2XmlItem(Name = "ThCurr")]
    public class ThresholdRandomSelection : Ep2Container
    {
        /// <summary>
        /// 3UCurrencyCode: ISO standard currency codes.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode
        {
            // Mandatory currency code, range 0 to 999; the default of 0 is valid and is sent if
            // nothing is set.
            get;
            set;
        }

        /// <summary>
        /// Interface version 2.7: CurrencyExponent: The amount, bounded to a maximum 4 bytes.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "ThRandom")]
        public byte[] ThresholdRandom
        {
            // Raw bytes of at most 4, as in TerminalFloorLimit; no numeric range validation
            // applies to this value.
            get;
            set;
        }
    }
}

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Common = Raldatec.EP2.Model.Common;

    /// <summary>
    /// Interface version 2.7: Ep2Container: TerminalFloorLimit contains values which are used to specify Terminal Floor Limit.
    /// </summary>
    [Ep2XmlItem(Name = "TrmFLCurr")]
    public class TerminalFloorLimit : Ep2Container
    {
        /// <summary>
        /// 3UCurrencyCode: ISO standard currency codes.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode
        {
            // Mandatory; an unset value serializes as 0, which is still inside the range.
            get;
            set;
        }

        /// <summary>
        /// Interface version 2.7: CurrencyExponent: The amount, bounded to a maximum 4 bytes.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmFL")]
        public byte[] FloorLimit
        {
            // The amount is held as raw bytes rather than a number; MaxLength limits it to 4
            // bytes, and no numeric range check applies.
            get;
            set;
        }
    }
}

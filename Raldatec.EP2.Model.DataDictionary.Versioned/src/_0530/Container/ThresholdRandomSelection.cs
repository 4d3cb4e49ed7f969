using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// ThCurr
    /// </summary>
    [Ep2XmlItem(Name = "ThCurr")]
    public class ThresholdRandomSelection : Ep2Container
    {
        /// <summary>
        /// ThCurr/CurrCode
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// ThCurr/ThRandom
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ThRandom")]
        public byte[] ThresholdRandom { get; set; }
    }
}

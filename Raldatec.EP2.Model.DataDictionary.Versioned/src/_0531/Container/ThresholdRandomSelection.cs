/*
 * Defines one currency and random-selection threshold pair. The XML names come from Ep2XmlItem
 * attributes, and the value rules come from the validation attributes.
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
    /// Both members are Mandatory in any direction. The currency code must be within 0 to 999, and
    /// the threshold is a byte array of at most 4 bytes, just like the floor limit in
    /// TerminalFloorLimit.
    /// </summary>
    [Ep2XmlItem(Name = "ThCurr")]
    public class ThresholdRandomSelection : Ep2Container
    {
        /// <summary>
        /// TAG: 9F42
        /// Field order: 1038
        /// Required: Mandatory
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// TAG: DF8129
        /// Field order: 1039
        /// Required: Mandatory
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ThRandom")]
        public byte[] ThresholdRandom { get; set; }
    }
}

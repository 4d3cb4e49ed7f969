/*
 * Holds a terminal floor limit paired with its currency code as the TrmFLCurr XML element; both
 * values are mandatory.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "TrmFLCurr")]
    public class TerminalFloorLimit : Ep2Container
    {
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        #pragma warning disable CA1720 // Identifier contains type name
        public short CurrencyCode { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name

        /// <summary>
        /// Unlike the contactless limits, this floor limit is kept as a byte array of at most 4
        /// bytes rather than a number, so no Range check applies.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmFL")]
        #pragma warning disable CA1720 // Identifier contains type name
        public byte[] FloorLimit { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name
    }
}

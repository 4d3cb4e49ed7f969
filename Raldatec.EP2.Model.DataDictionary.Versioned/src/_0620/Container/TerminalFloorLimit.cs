/*
 * Maps the TrmFLCurr element: one floor limit tied to one currency code, with both children
 * mandatory.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "TrmFLCurr")]
    public class TerminalFloorLimit : Common.Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 999)][Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Held as at most four raw bytes, not as a numeric amount like the contactless limits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][MaxLength(4)][Ep2XmlItem(Name = "TrmFL")]
        public byte[] FloorLimit { get; set; }
    }
}

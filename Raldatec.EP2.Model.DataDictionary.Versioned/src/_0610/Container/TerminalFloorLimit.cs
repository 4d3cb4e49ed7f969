using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// The floor limit defined on terminal level.
    /// </summary>
    [Ep2XmlItem(Name = "TrmFLCurr")]
    public class TerminalFloorLimit : Ep2Container
    {
        /// <summary>
        /// Three-digit numeric currency code, limited to 0 to 999.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// This field defines the floor limit in hexadecimal form right aligned in bit 0 to bit 23.
        /// A right justification is required. (see [ISO8825]).
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmFL")]
        public byte[] FloorLimit { get; set; }
    }
}

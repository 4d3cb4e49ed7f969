using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// TrmFLCurr
    /// Terminal Floor Limit per currency.
    /// </summary>
    [Ep2XmlItem(Name = "TrmFLCurr")]
    public class TerminalFloorLimit : Ep2Container
    {
        /// <summary>
        /// CurrCode
        /// ISO4217 three-digit numeric code representing the currency.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// TrmFL
        /// The floor limit for the transaction at the terminal.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmFL")]
        public byte[] FloorLimit { get; set; }
    }
}

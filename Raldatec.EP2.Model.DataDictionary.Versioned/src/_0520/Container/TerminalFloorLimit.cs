/*
 * Pairs a currency code with a terminal floor limit of up to four bytes; CurrencyData holds one as
 * its TerminalFloorLimit.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "TrmFLCurr")]
    public class TerminalFloorLimit : Ep2Container
    {
        [Range(0, 999)]
        [Ep2XmlItem(Name = "CurrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// MaxLength(4) caps the raw byte array at four entries; a null array passes the check.
        /// </summary>
        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmFL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] FloorLimit { get; set; }
    }
}

/*
 * Holds one currency code and three contactless limit values (CVM, floor and transaction), each as
 * at most four raw bytes. CurrencyData references it through its TerminalContactlessLimit
 * property.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        /// Range 0 to 999 fits a three-digit code; the non-nullable short reads 0 when unset, which
        /// is in range.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "CurrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// MaxLength counts array elements, so five bytes fail and a null array passes.
        /// </summary>
        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalContactlessCvmLimit { get; set; }

        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalContactlessFloorLimit { get; set; }

        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalContactlessTrxLimit { get; set; }
    }
}

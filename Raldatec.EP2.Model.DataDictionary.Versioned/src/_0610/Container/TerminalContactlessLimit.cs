/*
 * Describes the terminal's contactless limit settings, serialized as the SetTrmCtlessLim element.
 * Each property's Ep2XmlItem name gives its tag, Ep2ConditionCode marks it mandatory or optional,
 * and the data-annotation attributes bound its length or value. Three limits are mandatory byte
 * arrays of at most four bytes. The two device-related transaction limits are optional longs.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        /// Optional identifier of up to 16 bytes; MaxLength counts array elements, not a numeric
        /// value.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId { get; set; }

        /// <summary>
        /// Range allows only 0 or 1, and the type is nullable to match its Optional condition code.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag { get; set; }

        /// <summary>
        /// Range 0 to 999 allows at most three decimal digits. Being a non-nullable short, it holds
        /// 0 when never set.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// MaxLength(4) accepts any array of up to four bytes, so a shorter array also passes.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public byte[] TerminalContactlessCvmLimit { get; set; }

        /// <summary>
        /// TrmCtlessFL follows the specification of the 9F1B data object [ISO8825].
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public byte[] TerminalContactlessFloorLimit { get; set; }

        /// <summary>
        /// Mandatory and capped at four bytes, like the CVM and floor limits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        [MaxLength(4)]
        public byte[] TerminalContactlessTrxLimit { get; set; }

        /// <summary>
        /// MaxLength applies to arrays and strings, not to long, so this value is bounded by
        /// Range, as its sibling is.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        public long? ContactlessTrxLimitOnDevice { get; set; }

        /// <summary>
        /// The upper bound is twelve nines, so values have at most twelve decimal digits, the same
        /// cap as ContactlessTrxLimitOnDevice.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        public long? ContactlessTrxLimitNoOnDevice { get; set; }

        /// <summary>
        /// A nullable 0-or-1 flag, checked by Range like ContactlessStatusCheckSupportFlag.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag { get; set; }
    }
}

/*
 * Declares the container that Ep2XmlItem names SetTrmCtlessLim, with one property per child
 * element. Ep2ConditionCode marks each element as mandatory or optional for any direction. The
 * DataAnnotations Range and MaxLength attributes bound the values. In this class every optional
 * element is a nullable or reference type, and every mandatory one is a non-nullable value type.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Common.Ep2Container
    {
        /// <summary>
        /// Raw bytes, at most 16.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)][MaxLength(16)][Ep2XmlItem(Name = "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId { get; set; }

        /// <summary>
        /// Range(0, 1) allows only 0 or 1, and null means the element is absent;
        /// ZeroAmountAllowedFlag below follows the same rule.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)][Range(0, 1)][Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag { get; set; }

        /// <summary>
        /// The range 0 to 999 allows a code of at most three digits, for example 756.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 999)][Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Each limit is a long capped at twelve nines (999999999999), which a long holds without
        /// loss. The two optional device limits below use the same bound.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 999999999999D)][Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public long TerminalContactlessCvmLimit { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 999999999999D)][Ep2XmlItem(Name = "TrmCtlessFL")]
        public long TerminalContactlessFloorLimit { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 999999999999D)][Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public long TerminalContactlessTrxLimit { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)][Range(0, 999999999999D)][Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        public long? ContactlessTrxLimitOnDevice { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)][Range(0, 999999999999D)][Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        public long? ContactlessTrxLimitNoOnDevice { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)][Range(0, 1)][Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag { get; set; }
    }
}
